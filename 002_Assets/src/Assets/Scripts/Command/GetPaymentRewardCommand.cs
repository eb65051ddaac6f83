/*
 * Shows or removes GetPaymentReward from an object array whose first entry is the flag. callBack
 * fills the panel from the entries that follow.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetPaymentRewardCommand : SimpleCommand
{
	private object[] obj_arr;
	public override void Execute(INotification notification)
	{
		obj_arr = (object [])notification.Body;
		bool flag = (bool)obj_arr[0];
		if(flag){
			UILayer.addPanel("prefabs/GetPaymentReward",callBack);
		}else{
			UILayer.removePanel("GetPaymentReward");
		}
	}
	
	private void callBack(GameObject getPaymentReward){
		GetPaymentRewardScript script = getPaymentReward.GetComponent<GetPaymentRewardScript>();
		// More than three entries selects the three-argument form; for example, [true, a, b, c]
		// passes a, b and c. Otherwise only obj_arr[1] is passed.
		if(obj_arr.Length>3){
			script.setRewardInfo(obj_arr[1].ToString(),obj_arr[2].ToString(),obj_arr[3].ToString());
		}else{
			script.setRewardInfo(obj_arr[1].ToString());
		}
	}
}
