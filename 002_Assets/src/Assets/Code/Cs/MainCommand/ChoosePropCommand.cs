/*
 * Opens or closes the prop chooser over the main map and turns the map effect off while it is
 * open. Closing also sends create_code_panel with false and removes the related info panels.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChoosePropCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		object[] obj_arr = (object[])notification.Body;
		
		bool isShow = (bool)obj_arr[0];
		
		MainMapScript mainMapScript = UILayer.dicPanels["MainMap"].GetComponent<MainMapScript>();
		
		if (isShow)
		{

			UILayer.addPanel("prefabs/ChooseProp");
			mainMapScript.effectTran.SetActive(false);
		}
		else
		{
			// Body holding only the false flag, which closes the code panel.
			object[] obj_arr2=new object[1];
			obj_arr2[0]=false;

			MainFacade.instance.SendNotification("create_code_panel",obj_arr2);
			UILayer.removePanel("ChooseProp");
			UILayer.removePanel("RubbishInfo");
			UILayer.removePanel("TujianInfo");
			UILayer.removePanel("PropInfo");
			mainMapScript.effectTran.SetActive(true);
		}
	}
}
