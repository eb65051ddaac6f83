/*
 * In-game buttons: Awake wires the pause button to send game_pause and the skill button to
 * useSkill. useSkill disables the button, then spends an owned "shandianqiu" item, or else pays
 * skillPrice diamonds, or else posts an out_panel message. Both paying paths send use_skill,
 * refresh the button through setSkillState and save to PlayerPrefs as JSON. Notices hide or show
 * the buttons, schedule skillRestore, and start the end-of-level tweens.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;
using LitJson;

public class InGameUIScript : MonoBehaviour,IPanel {
	public GameObject setButton2;
	public GameObject skillButton;
	GameObject skillBtnObj;
	public static bool isInGamePlay = false;
	MainData mainData;
	int skillTimes = 1;//使用技能的次数
	/// <summary>
	/// Starts at 5 and doubles after each diamond purchase: 5, 10, 20 and so on.
	/// </summary>
	int skillPrice = 5;//技能的价格
	User user;
	public GameObject skillNumObj;
	public UILabel skillNumLabel;
	public GameObject diamondsObj;
	public UILabel diamondsLabel;

	List<string> list = new List<string>();
	void Awake()
	{
		list.Add ("change_btn");
		list.Add ("skill_restore");
		list.Add ("choose_bubble");
		list.Add ("game_over_level");
		MediatorCreate mediator = new MediatorCreate (this);//聚集控制器
		mainData = (MainData)MainFacade.instance.RetrieveProxy ("gamedata_proxy");
		user = mainData.user;
		UIEventListener pauseEvent = UIEventListener.Get (setButton2);
		UIEventListener skillEvent = UIEventListener.Get (skillButton);
		pauseEvent.onClick = gamePause;
		skillEvent.onClick = useSkill;
	}
	/// <summary>
	/// 游戏暂停
	/// </summary>
	/// <param name="go">Go.</param>
	void gamePause(GameObject go)
	{
		MainFacade.instance.SendNotification("game_pause", true);
	}
	/// <summary>
	/// 使用技能
	/// </summary>
	void useSkill(GameObject go)
	{
		skillBtnObj = go;
        // Disabled at once so a quick second tap cannot pay twice; setSkillState turns it back on
        // 0.5 s later through fingerRestore when another use is possible.
        skillButton.GetComponent<UIButton>().isEnabled = false;
		if(mainData.userItemsDic.ContainsKey("shandianqiu") && mainData.userItemsDic["shandianqiu"].num > 0)
		{
			callBackSkill();
		}
		else if(user.diamonds - skillPrice >= 0)
		{
			callbackDiamonds();
		}
		else
		{
			MainFacade.instance.SendNotification("out_panel",I18N.text(1003));
		}
	}

	/// <summary>
	/// 钻石使用时
	/// </summary>
	void callbackDiamonds()
	{
		// The current price is charged, then doubled. With 12 diamonds, the first use costs 5 and
		// leaves 7; the next price is 10, which is above 7, so setSkillState leaves the button
		// disabled. Outside the editors the purchase is reported through TDGAItem.OnPurchase.
		skillTimes++;
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
		{
			TDGAItem.OnPurchase("闪电球",1,skillPrice);
		}
		user.diamonds -= skillPrice;
		skillPrice = skillPrice * 2;
		MainFacade.instance.SendNotification("use_skill");
		setSkillState();
		// Only the user record is saved on this path; the item path saves userItems instead.
		PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
	}
	/// <summary>
	/// 背包使用回调
	/// </summary>
	void callBackSkill()
	{
		UserItems item = mainData.userItemsDic["shandianqiu"];
		item.num = item.num-1;
		MainFacade.instance.SendNotification("use_skill");
		setSkillState();
		PlayerPrefs.SetString("userItems", JsonMapper.ToJson(mainData.userItemsDic));
	}
	/// <summary>
	/// 设置闪电按钮的状态
	/// </summary>
	void setSkillState()
	{
		// With items left, it shows the count and hides the price. Otherwise it shows the price
		// and re-enables the button only if the user can still afford it.
		if(mainData.userItemsDic.ContainsKey("shandianqiu") && mainData.userItemsDic["shandianqiu"].num > 0)
		{
			skillNumObj.SetActive(true);
			skillNumLabel.text = mainData.userItemsDic["shandianqiu"].num.ToString();
			diamondsObj.SetActive(false);
			Invoke("fingerRestore", 0.5f);
		}
		else
		{
	        if (skillPrice > user.diamonds)
	        {
	            skillButton.GetComponent<UIButton>().isEnabled = false;
	        }
	        else
	        {
	            Invoke("fingerRestore", 0.5f);
	        }
			
			diamondsObj.SetActive(true);
			diamondsLabel.text = skillPrice.ToString();
			skillNumObj.SetActive(false);
		}
	}
    /// <summary>
    /// 恢复连续使用技能
    /// </summary>
    void fingerRestore()
    {
        skillButton.GetComponent<UIButton>().isEnabled = true;
    }
	/// <summary>
	/// 变化按钮状态
	/// </summary>
	public void changeButton()
	{
		skillButton.SetActive(false);
		if(isInGamePlay)
		{
			setButton2.SetActive(false);
		}
		else
		{
			setButton2.SetActive(false);
		}
	}
	public void receiveNotice(INotification notification)
	{
		switch (notification.Name) {
		case "change_btn":
			changeButton();
			break;
		case "skill_restore":
			// The body is cast to float, so the sender must box a float.
			float time = (float)notification.Body;
			Invoke("skillRestore",time);
			break;
		case "choose_bubble":
			// Choosing a bubble cancels any pending skillRestore, shows the skill button in its
			// refreshed state, and hides pause while the player is new.
			CancelInvoke("skillRestore");
			skillButton.SetActive(true);
			setSkillState();
		    setButton2.SetActive(!GameData.isNewPlayer);
			break;
		case "game_over_level":
			// Starts the tweens on both buttons when the level ends.
			setButton2.GetComponent<TweenPosition>().enabled = true;
			skillButton.GetComponent<TweenPosition>().enabled = true;
			break;
		default:
			break;
		}
	}
	public IList<string> noticeList()
	{
		return list;
	}
}
