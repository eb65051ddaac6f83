/*
 * Fills the payment reward view. The three-value overload sets the bubble, diamond and ceiling
 * labels, and the diamond-only overload hides the title and the other reward objects. GetReward
 * closes the view.
 */
using UnityEngine;

public class GetPaymentRewardScript : MonoBehaviour
{
	public UILabel bubbleNumLabel;
	public UILabel diamondsNumLabel;
	public UILabel cellingNumLabel;
	
	public GameObject bubbleObj;
	public GameObject cellingObj;
	public GameObject strengthObj;
	
	public GameObject title;
	
	public void setRewardInfo(string bubbleNum, string diamonds, string celling)
	{
		bubbleNumLabel.text = bubbleNum;
		diamondsNumLabel.text = diamonds;
		cellingNumLabel.text = celling;
	}
	
	public void setRewardInfo(string diamonds)
	{
		title.SetActive(false);
		bubbleObj.SetActive(false);
		cellingObj.SetActive(false);
		strengthObj.SetActive(false);
		diamondsNumLabel.text = diamonds;
	}
	
	void GetReward()
	{
		object[] parameters = {false};
		MainFacade.instance.SendNotification("payment_reward", parameters);
	}
}
