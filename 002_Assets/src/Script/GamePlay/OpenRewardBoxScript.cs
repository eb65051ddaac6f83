/*
 * Opens a reward box. Awake puts the opening effect prefab under openEffectNormal. openBox plays a
 * sound, swaps the box animations and builds a reward of item type 14. It shows the effect and,
 * 1.1 seconds later, sends get_fish_panel with the reward and then the consume and close
 * notifications.
 */
using UnityEngine;

public class OpenRewardBoxScript : MonoBehaviour {
	
	public GameObject boxAni1;
	public GameObject boxAni2;
	
	public GameObject openEffectNormal;
	
	
	private User user;

	/// <summary>
	/// Holds the reward payload, true followed by the items, from callBackOpenBox until delayReward
	/// sends it.
	/// </summary>
	private object[] obj_arr;

	// Use this for initialization
	void Awake () {
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		NGUITools.AddChild (this.openEffectNormal, Resources.Load ("effects/baoxiangkaiqi3") as GameObject);
	}

	public void openBox(){
		callBackOpenBox();
	}
	
	//回调开启宝箱
	private void callBackOpenBox(){
		NGUITools.PlaySound(Resources.Load("sounds/openbox", typeof(AudioClip)) as AudioClip, GameMain.soundVol);

		this.boxAni1.SetActive(false);
		this.boxAni2.SetActive(true);
		int item_type = 14;
		// The integer Range excludes its upper bound, so the count is 1 to 10.
		int num = UnityEngine.Random.Range(1, 11);
		UserItems userItems = new UserItems();
		userItems.item_type = item_type;
		userItems.num = num;
		obj_arr = new object[]{true, userItems};
		openEffectNormal.SetActive(true);
		Invoke ("delayReward", 1.1f);
		
	}
	
	
	private void delayReward(){
		
		MainFacade.instance.SendNotification ("get_fish_panel", obj_arr, "run");
		
		MainFacade.instance.SendNotification ("open_box_consume");
		MainFacade.instance.SendNotification ("open_reward_box", false);
		
		
	}

}
