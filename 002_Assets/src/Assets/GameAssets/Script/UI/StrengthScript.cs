/*
 * Shows the player's strength and spends it to start a level. Awake registers the panel as a
 * mediator for three notices, and receiveNotice routes each one. count_down updates the timer and
 * the strength label, while use_strength checks and charges the cost and then plays the start
 * animation. The animation-end callbacks finally send game_start.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;
using LitJson;

public class StrengthScript : MonoBehaviour,IPanel {
	
	public Transform addPoint;

	public UISprite bg;
	public GameObject ridAnimation;// 里面包括剔骨刀飞出动画、水花动画、开始关卡文字
	public GameObject lightRidAni;// 切开鱼的水花动画

	public UILabel strengthPoint;
	public GameObject countDown;
	public UILabel min, sec;

	User user;
	int point;// 开始游戏支付体力
	int strengthType;// 0:一般开始  else:体力不足时，购买体力后开始

	GameObject tilixing;
	GameObject kaishiguang;
	public GameObject kaishiguangParent;

	float movAmount = 25.0f;

	/// <summary>
	/// These are the notice names returned by noticeList, filled in Awake before the mediator is
	/// created.
	/// </summary>
	IList<string> list = new List<string>();

	Color color1 = new Color(1f,1f,1f,1f);
	Color color2 = new Color(0f,1f,1f,1f);

	void Awake() {
		list.Add("count_down");
		list.Add("use_strength");
		list.Add("show_strength");
		
		new MediatorCreate(this);
		
		MainData mainData = MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData;
		user = mainData.user;
		strengthPoint.text = user.strength.ToString();
		// Strength above the ceiling is drawn in color2 (cyan); otherwise the label keeps its
		// white colour.
		if(user.strength > user.strength_ceiling){
			strengthPoint.color = color2;
		}

        tilixing = Resources.Load("effects/tilixing", typeof(GameObject)) as GameObject;
        kaishiguang = Resources.Load("effects/kaishiguang", typeof(GameObject)) as GameObject;
        NGUITools.AddChild(ridAnimation, tilixing);
        NGUITools.AddChild(kaishiguangParent, kaishiguang);

    }
    
    /// <summary>
    /// data holds the seconds left and the current strength, as unpacked from the count_down
    /// notice.
    /// </summary>
    void remainTime(int[] data)
    {
        strengthPoint.text = data[1].ToString();
		// Only when the seconds value is 180 is the strength written back to the User and the
		// colour and countdown visibility updated. At or above the ceiling the timer is hidden.
		if(data[0] == 180){
			user.strength = data[1];
            strengthPoint.text = user.strength.ToString();
			if(user.strength >= user.strength_ceiling){

				strengthPoint.color = user.strength == user.strength_ceiling ? color1 : color2;
				countDown.SetActive(false);
			}
			else{
				if(strengthPoint.color != color1){
					strengthPoint.color = color1;
				}
			}
		}
		
		
		// Formats the seconds as minutes and two-digit seconds; 125 gives 2 and 05.
		string m = ((data[0]) / 60).ToString();
		string s = (data[0]) % 60 < 10 ? "0"+(data[0]) % 60 : ((data[0]) % 60).ToString();

		min.text = m;
		sec.text = s;
    }

	// 购买体力
	void toBuyStrength(){
        MainFacade.instance.SendNotification("get_strength", true);
    }

	public void targetEnd(){
	}

	public void lightEnd(){
		kaishiguangParent.SetActive(true);
        // game_start is sent 0.3 s after the light effect, from invokeStartGame.
        Invoke("invokeStartGame", 0.3f);
	}

    void invokeStartGame()
    {
        ridAnimation.SetActive(false);

        MainFacade.instance.SendNotification("game_start");
    }


    //开始游戏回调
    void callBackStrength(){
			// This runs only after use_strength has confirmed the balance covers point, so the
			// subtraction here does not go below zero.
			user.strength -= point;

            GameMain.countDownCtrl.GetComponent<CountDown>().startTime(null);
            GameMain.isUseReturnBtn = false;

            strengthPoint.text = user.strength.ToString();

            Animator animator = strengthPoint.GetComponent<Animator>();
			animator.enabled = true;
			animator.Play("fontScale");

			TweenPosition move = ridAnimation.GetComponent<TweenPosition>();

			// A normal start shifts the knife tween's target left by the panel's x; other starts
			// send it to a fixed point.
			if(strengthType == 0){
				move.to -= new Vector3(transform.localPosition.x, 0, 0);
			}
			else if(UILayer.dicPanels.ContainsKey("InputNicknamePanel")){
				move.to = new Vector3(25,-310,0);
			}
			else{
				move.to = new Vector3(25,-310,0);
			}

            // The new strength is saved to PlayerPrefs before the animation starts.
            PlayerPrefs.SetString("user", JsonMapper.ToJson(user));

            ridAnimation.SetActive(true);
	}

	#region mediator
	public void receiveNotice(INotification notification)
	{
		switch(notification.Name){
		case "count_down":
			// Unity's overloaded null check skips notices that arrive after the panel has been
			// destroyed.
			if(this != null){
				if(countDown != null){
					countDown.SetActive(true);
				}
                int[] secondsAndStrength = new int[2];
                secondsAndStrength[0] = (int)(((object[])notification.Body)[0]);
                secondsAndStrength[1] = (int)(((object[])notification.Body)[1]);

                remainTime(secondsAndStrength);
			}
			break;

		case "use_strength":
			point = (int)notification.Body;
			if(user.strength - point < 0)
			{
				MainFacade.instance.SendNotification("out_panel",I18N.text(1042));
				break;
			}
			
			strengthType = 0;
			// A cost above GameData.through_str selects strengthType 1.
			if(point > GameData.through_str){
				strengthType = 1;
			}
			callBackStrength();
			break;

		case "show_strength":
				// Charges GameData.through_str and restarts the countdown, without the balance
				// check, animation or save that use_strength performs.
				user.strength -= GameData.through_str;
				
                GameMain.countDownCtrl.GetComponent<CountDown>().startTime(null);
                GameMain.isUseReturnBtn = false;

                strengthPoint.text = user.strength.ToString();
			break;

		}
	}
	
	public IList<string> noticeList()
	{
		return list;
	}
	#endregion
}
