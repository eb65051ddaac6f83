/*
 * Shows or hides the ChooseTujian panel from an array body; when it is shown, the load callback
 * sets type from the second element before calling init.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChooseTujianCommand : SimpleCommand
{
	private object[] obj_arr;


	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		
		bool isShow = (bool)obj_arr[0];
		
		if (isShow)
		{
			UILayer.addPanel("prefabs/ChooseTujian", new UILayer.CallBack(callBack));
		}
		else
		{
			UILayer.removePanel("ChooseTujian");
		}
	}
	
	private void callBack(GameObject chooseTujian)
	{
		ChooseTujianScript script = chooseTujian.GetComponent<ChooseTujianScript>();
		
		script.type = (int)obj_arr[1];

		script.init();
	}
}
