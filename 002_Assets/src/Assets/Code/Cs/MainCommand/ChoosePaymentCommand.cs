/*
 * Shows or hides the ChoosePayment panel. The body is an array holding the show flag and, when
 * showing, a PayInfo that the load callback copies into the panel script.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChoosePaymentCommand : SimpleCommand
{
	private object[] obj_arr;


	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		
		bool isShow = (bool)obj_arr[0];
		
		if (isShow)
		{
			UILayer.addPanel("prefabs/ChoosePayment", new UILayer.CallBack(callBack));
		}
		else
		{
			UILayer.removePanel("ChoosePayment");
		}
	}
	
	private void callBack(GameObject choosePayment)
	{
		ChoosePaymentScript script = choosePayment.GetComponent<ChoosePaymentScript>();
		
		script.payInfo = (PayInfo)obj_arr[1];
	}
}
