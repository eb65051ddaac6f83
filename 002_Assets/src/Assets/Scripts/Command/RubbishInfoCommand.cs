/*
 * The body is [bool, int]. True opens RubbishInfo and sets its rubbishNo from element 1 before
 * calling setRubbishInfo. False sends tujian_swipe false and removes the panel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RubbishInfoCommand : SimpleCommand
{
	private object[] obj_arr;
	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		bool flag = (bool)obj_arr[0];
		if(flag){
			UILayer.addPanel("prefabs/RubbishInfo",callBack);
		}else{
			MainFacade.instance.SendNotification("tujian_swipe",false);
			UILayer.removePanel("RubbishInfo");
		}
	}
	
	private void callBack(GameObject rubbishInfo){
		RubbishInfo script = rubbishInfo.GetComponent<RubbishInfo>();
		// Element 1 must be a boxed int; the unboxing cast fails for any other numeric type.
		script.rubbishNo = (int)obj_arr[1];
		script.setRubbishInfo();
	}
}
