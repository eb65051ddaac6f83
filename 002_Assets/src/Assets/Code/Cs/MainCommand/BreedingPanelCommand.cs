/*
 * Toggles the breeding panel from a boolean body: showing it replaces the prop chooser and
 * Strength panels and turns the main map effect on, while hiding it brings the Strength panel
 * back.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BreedingPanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool isShow = (bool)notification.Body;

		MainMapScript mainMapScript = UILayer.dicPanels["MainMap"].GetComponent<MainMapScript>();

		if(isShow)
		{
			UILayer.removePanel("ChooseProp");
			UILayer.removePanel("Strength");
			UILayer.addPanel("prefabs/BreedingPanel");

			mainMapScript.effectTran.SetActive(true);
		}
		else
		{
			UILayer.removePanel("BreedingPanel");
			UILayer.addPanel("prefabs/Strength");
		}
	}

	private void delayShowProp()
	{
	}
}
