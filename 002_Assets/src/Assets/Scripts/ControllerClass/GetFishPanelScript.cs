/*
 * Shows one reward from a UserItems. For a fish, clickFish plays a sound and shows the shot, and
 * shotEnd shows the frame and title; 2 s later delayGet starts the album animation and closes the
 * panel 1.5 s after that, 3.5 s after shotEnd. Fish above level 1 skip this sequence: their
 * collider is turned off and the close button is shown. Diamond (type 4) and ticket (type 14)
 * rewards are added to the cached user and saved to PlayerPrefs.
 */
using UnityEngine;
using com.almetor.game;

using LitJson;

public class GetFishPanelScript : MonoBehaviour
{
	public GetReward getReward;

	public GameObject closeBtn;

	AudioClip duijiao_ac;
	AudioClip camera_ac;

	public GameObject album;

	public Animator animator;

	public void rewardInfo(UserItems userItem)
	{
		getReward.num.text = userItem.num.ToString();
		
		if(userItem.item_type == UserItemType.FISH)
		{
			// The sounds that clickFish and shotEnd play are loaded only here, for fish rewards.
			duijiao_ac = Resources.Load("sounds/duijiao", typeof(AudioClip)) as AudioClip;
			camera_ac = Resources.Load("sounds/camera", typeof(AudioClip)) as AudioClip;
			closeBtn.SetActive(false);
			getReward.fishSprite.spriteName = userItem.item_style;
			getReward.fishSprite.gameObject.AddComponent<TujianAtlasCtrl>();
			getReward.fishSprite.MakePixelPerfect();
			// Above level 1 the frame appears at once and the close button comes back; at level 1
			// the gold frame and title are prepared for shotEnd to reveal; a level below 1 gets
			// neither.
			if(userItem.item_level > 1)
			{
				getReward.fishSprite.GetComponent<BoxCollider>().enabled = false;
				getReward.col.MakePixelPerfect();
				getReward.col.gameObject.SetActive(true);
				closeBtn.SetActive(true);
			}
			else if(userItem.item_level == 1)
			{
				getReward.col.spriteName = "u_tujian_book_goldphoto";
				getReward.goldLight.SetActive(true);
				getReward.col.MakePixelPerfect();
				getReward.title.text = I18N.text(1254);//自然之宝
			}
			getReward.fishSprite.gameObject.SetActive(true);
			if(UILayer.dicPanels.ContainsKey("TujianPanel"))
			{
				MainFacade.instance.SendNotification("get_fish_by_code");
			}

			//如果该鱼是第一次解锁，则主界面开锁
			if(GameData.currentGameLevel > 0 && userItem.item_style.Equals(LevelArrayJson.levelTujian[GameData.currentGameLevel].style))
			{
				MainFacade.instance.SendNotification("unlock_levelbtn");
			}
		}
		else if(userItem.item_type == UserItemType.RUBBISH)
		{
			getReward.rubbishSprite.spriteName = userItem.item_style;
			getReward.rubbishSprite.MakePixelPerfect();
			getReward.rubbishSprite.gameObject.SetActive(true);
			if(UILayer.dicPanels.ContainsKey("TujianPanel"))
			{
				MainFacade.instance.SendNotification("get_fish_by_code");
			}
		}
		else if(userItem.item_type == 4)
		{
			User user = (MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData).user;
			// The reward is applied locally: it is added to the cached user, saved to PlayerPrefs
			// as JSON and announced with consume.
			user.diamonds += userItem.num;
			PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
			MainFacade.instance.SendNotification("consume");
			getReward.diamondSprite.SetActive(true);
		}
		else if(userItem.item_type == 14)
		{
			User user = (MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData).user;
			user.tickets += userItem.num;
			PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
			MainFacade.instance.SendNotification("consume");
			getReward.shellSprite.SetActive(true);
		}

	}

	public void clickFish(GameObject shot)
	{
		// The collider is turned off first so a second tap cannot replay the shot.
		getReward.fishSprite.GetComponent<BoxCollider>().enabled = false;
		NGUITools.PlaySound(duijiao_ac, GameMain.soundVol);
		shot.SetActive(true);
	}

	public void shotEnd(GameObject shot, GameObject flashWrite)
	{
		shot.SetActive(false);
		flashWrite.SetActive(true);
		NGUITools.PlaySound(camera_ac, GameMain.soundVol);
		getReward.col.gameObject.SetActive(true);
		getReward.title.gameObject.SetActive(true);
		Invoke("delayGet", 2);
	}

	void delayGet()
	{
		animator.enabled = true;
		album.SetActive(true);
		album.GetComponent<TweenPosition>().enabled = true;
		Invoke ("close", 1.5f);
	}

	void close()
	{
		object[] parameters = {false};
		MainFacade.instance.SendNotification("get_fish_panel", parameters);
	}
}
