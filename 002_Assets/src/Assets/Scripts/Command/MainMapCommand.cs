/*
 * The body is [bool, UILayer.CallBack]. True swaps Welcome for MainButtons, MainMap and Strength
 * and sets a black camera background. False removes only MainButtons and MainMap.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MainMapCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		object[] changeTypes = (object[])notification.Body;
		bool flag = (bool)changeTypes[0];
		if(flag){
			UILayer.removePanel("Welcome");
			UILayer.addPanel("prefabs/MainButtons");
			// Element 1 is read only in this branch, so senders may pass a one-entry [false] array
			// to close.
			UILayer.addPanel("prefabs/MainMap",(UILayer.CallBack)changeTypes[1]);
			UILayer.addPanel("prefabs/Strength");//体力框
			Camera.main.backgroundColor = Color.black;//背景色
		}else{
			UILayer.removePanel("MainButtons");
			UILayer.removePanel("MainMap");
		}
		
	}
	
	private void delayLoading (){
	}
}
