/*
 * Opens GetCodePanel and fills its code label from element 1 of the body. On false it removes the
 * panel and forwards the same array as tujian_info.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetCodePanelCommand : SimpleCommand
{
	private object[] obj;
	
	public override void Execute(INotification notification)
	{
		// Stored in a field because callBack reads obj[1] after Execute has started the panel
		// load.
		obj = (object[])notification.Body;
		bool flag = (bool)obj[0];
		if(flag){
			UILayer.addPanel("prefabs/GetCodePanel",callBack);
		}else{
			UILayer.removePanel("GetCodePanel");
			MainFacade.instance.SendNotification("tujian_info",obj);
		}
	}
	
	private void callBack(GameObject getCodePanel){
		GetCodePanelScript script = getCodePanel.GetComponent<GetCodePanelScript>();
		script.code.text = obj[1].ToString();
	}
}
