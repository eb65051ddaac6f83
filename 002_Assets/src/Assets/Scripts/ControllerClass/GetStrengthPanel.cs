/*
 * Panel for refilling strength, buying limited strength or going to the rank list. A refill is
 * done locally: fullStrength checks the ceiling and the 100-diamond price, and callBackUser
 * deducts the price, fills strength, saves the user to PlayerPrefs and restarts the countdown.
 */
using UnityEngine;
using com.almetor.game;

using LitJson;

public class GetStrengthPanel : MonoBehaviour
{
	public UILabel priceLabel;
	User user;
	public GameObject limitButton;

	int price = 100;

	void Awake()
	{
		user = (MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData).user;
		priceLabel.text = "x" + price.ToString();
	}

	void fullStrength()
	{
		int diamonds = user.diamonds;
		// The ceiling is checked before the price, so a full user gets the full-strength message
		// even with enough diamonds.
		if(user.strength >= user.strength_ceiling)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1169));
		}
		else if(diamonds < price)
		{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
		}
		else
		{
			callBackUser();
		}
	}

	void callBackUser()
	{
		// With 150 diamonds the user is left with 50, and strength_time becomes the current local
		// time as text.
		user.diamonds -= price;
		user.strength_time = System.DateTime.Now.ToString();
		user.strength = user.strength_ceiling;
		PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
		{
			// The purchase is reported through TDGAItem only outside the Windows and macOS
			// editors.
			TDGAItem.OnPurchase("加满体力", 1, price);
		}
		
		MainFacade.instance.SendNotification("consume");
		MainFacade.instance.SendNotification("out_panel", I18N.text(5038));
		GameMain.countDownCtrl.GetComponent<CountDown>().startTime(user);
	}

	void getLimitStrength()
	{
		// en_US uses its own product id.
		if(I18N.language.Equals("en_US"))
		{
			MainFacade.instance.SendNotification("to_payment", new PayInfo{product_id = "strength_en"});
		}
		else
		{
			MainFacade.instance.SendNotification("to_payment", new PayInfo{product_id = "strength"});
		}
	}

	void toLimit()
	{
		UILayer.removePanel("LevelGamePanel");
		UILayer.removePanel("GetStrengthPanel");
		MainFacade.instance.SendNotification("rank_list", true);
	}

	void close()
	{
		MainFacade.instance.SendNotification("get_strength", false);
	}
}
