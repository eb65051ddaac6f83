/*
 * The body is [bool, int, bool, optional int]. True opens TujianInfo and fills it before calling
 * setFishInfo. False sends tujian_swipe false and removes TujianInfo and Pearls.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TuJianInfoCommand : SimpleCommand
{
	private object[] obj_arr;
	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		bool flag = (bool)obj_arr[0];
		if(flag){
			UILayer.addPanel("prefabs/TujianInfo",callBack);
		}else{
			MainFacade.instance.SendNotification("tujian_swipe",false);
			UILayer.removePanel("TujianInfo");
			UILayer.removePanel("Pearls");
		}
	}
	
	private void callBack(GameObject tujianInfo){
		TujianInfo script = tujianInfo.GetComponent<TujianInfo>();
		script.chooseLevelNum = (int)obj_arr[1];
		script.hasFish = (bool)obj_arr[2];
		// A three-entry body leaves item_level at 0; a fourth int entry overrides it.
		script.item_level = obj_arr.Length>3?(int)obj_arr[3]:0;
		script.setFishInfo();
	}
}
