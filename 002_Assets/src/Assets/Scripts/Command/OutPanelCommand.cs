/*
 * Shows OutPanel with a message, or removes it when the message is null or empty.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class OutPanelCommand : SimpleCommand
{
	private string info;
	public override void Execute(INotification notification)
	{
		object[] objs = notification.Body as object[];
		// Accepts either a plain string or an object array whose last entry is the message; for
		// example, [x, "text"] yields "text".
		info = objs != null ? objs[objs.Length - 1].ToString() : (string)notification.Body;
		if(info!=null && !info.Equals(string.Empty)){
			UILayer.addPanel("prefabs/OutPanel", callBack);
		}else{
			UILayer.removePanel("OutPanel");
		}
	}
	
	private void callBack(GameObject outPanel){
		OutPanelScript script = outPanel.GetComponent<OutPanelScript>();
		script.infoLabel.text = info;
		outPanel.SetActive(true);
	}
}
