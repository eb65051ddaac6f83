/*
 * Switches between the main map and TujianPanel. Opening removes ChooseLevels, Strength and
 * Pearls, shows BlackBoard and hides effectTran; closing reverses each step and re-adds Strength.
 * MainMap must exist because it is looked up first.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TujianPanelCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		bool flag = (bool)notification.Body;
		MainMapScript mapScript = UILayer.dicPanels["MainMap"].GetComponent<MainMapScript>();
		if(flag){
			UILayer.removePanel("ChooseLevels");
			UILayer.removePanel("Strength");
			UILayer.removePanel("Pearls");
			UILayer.dicPanels["BlackBoard"].SetActive(true);
			UILayer.addPanel("prefabs/TujianPanel");
			mapScript.effectTran.SetActive(false);
		}else{
			UILayer.removePanel("TujianPanel");
			UILayer.dicPanels["BlackBoard"].SetActive(false);
			UILayer.removePanel("TujianInfo");
			mapScript.effectTran.SetActive(true);
			UILayer.addPanel("prefabs/Strength");//体力框
		}
	}
}
