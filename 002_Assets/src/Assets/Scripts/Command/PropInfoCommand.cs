/*
 * The body is [bool, string]. True opens PropInfo, and callBack sets the panel's style from
 * element 1 before calling init. False removes PropInfo.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PropInfoCommand : SimpleCommand
{
	private object[] obj_arr;
	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		bool flag = (bool)obj_arr[0];
		if(flag){
			UILayer.addPanel("prefabs/PropInfo",callBack);
		}else{
			UILayer.removePanel("PropInfo");
		}
	}
	
	private void callBack(GameObject chooseProp){
		PropInfoScript script = chooseProp.GetComponent<PropInfoScript>();
		// Element 1 must be a string or null; the cast fails for any other type.
		script.style = (string)obj_arr[1];
		script.init();
	}
}
