/*
 * The body is [bool, int]. True opens Pearls and ShopPanel, resets Pearls, and gives the shop its
 * tag type from element 1 before calling init. False removes both panels.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ShopPanelCommand : SimpleCommand
{
	private object[] obj_arr;
	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		bool flag = (bool)obj_arr[0];
		if(flag){
			UILayer.addPanel("prefabs/Pearls",callBackPearls);
			UILayer.addPanel("prefabs/ShopPanel",callBackShowPanel);
		}else{
			UILayer.removePanel("Pearls");
			UILayer.removePanel("ShopPanel");
		}
	}

    void callBackPearls(GameObject pearls)
    {
		Debug.Log(this.GetType()+" : "+pearls);
        pearls.GetComponent<PearlsScript>().reset();
    }
	
	private void callBackShowPanel(GameObject shopPanel){
		ShopPanelScript script = shopPanel.GetComponent<ShopPanelScript>();
		// The tag is read from the field set in Execute, because the callback receives only the
		// panel's GameObject.
		script.tagType = (int)obj_arr[1];
		script.init();
	}
}
