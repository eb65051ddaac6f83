/*
 * Opens the connection break panel and passes it a URL and response callback, taken from the body
 * or, when the body is null, from HttpResponse.lastRequest.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ConnectionBreakCommand : SimpleCommand
{
	private object[] obj_arr;

	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body ?? HttpResponse.lastRequest;

		UILayer.addPanel("prefabs/ConnectionBreakPanel", new UILayer.CallBack(callBack));
	}

	private void callBack(GameObject go)
	{
		ConnectionBreakPanelScript script = go.GetComponent<ConnectionBreakPanelScript>();
		HttpResponse.OnResponse callBack = (HttpResponse.OnResponse)obj_arr[1];
		script.url = obj_arr[0].ToString();
		script.onResponse = callBack;
	}
}
