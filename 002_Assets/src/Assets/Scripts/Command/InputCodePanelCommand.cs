/*
 * Toggles InputCodePanel along with the main map's effectTran, and closing also sends tujian_swipe
 * false. MainMap must already be in dicPanels because it is looked up before the flag is checked.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class InputCodePanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		MainMapScript mapScript = UILayer.dicPanels["MainMap"].GetComponent<MainMapScript>();
		if(flag){
			UILayer.addPanel("prefabs/InputCodePanel");
			mapScript.effectTran.SetActive(true);
		}else{
			MainFacade.instance.SendNotification("tujian_swipe",false);
			UILayer.removePanel("InputCodePanel");
			mapScript.effectTran.SetActive(false);
		}
	}
}
