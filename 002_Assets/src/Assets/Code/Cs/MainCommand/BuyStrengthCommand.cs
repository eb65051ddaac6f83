/*
 * Shows or hides the strength purchase panel from a boolean body, making sure a Pearls panel
 * exists and is reset before the purchase panel is added.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BuyStrengthCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool isShow = (bool)notification.Body;

		if (isShow)
		{
			if (UILayer.dicPanels.ContainsKey("Pearls"))
			{

				UILayer.dicPanels["Pearls"].GetComponent<PearlsScript>().reset();
				UILayer.addPanel("prefabs/BuyStrengthPanel");
			}
			else
			{
				// With no Pearls panel yet, the purchase panel is added from the load callback, so
				// it still comes after the reset.
				UILayer.addPanel("prefabs/Pearls", new UILayer.CallBack(callBack));
			}
		}
		else
		{
			if (!UILayer.dicPanels.ContainsKey("Revive")&&!UILayer.dicPanels.ContainsKey("ShopPanel"))
			{
				UILayer.removePanel("Pearls");
			}

			delayRemovePanel();
		}
	}

	private void callBack(GameObject pearls)
	{
		pearls.GetComponent<PearlsScript>().reset();
		UILayer.addPanel("prefabs/BuyStrengthPanel");
	}

	private void delayRemovePanel()
	{
		UILayer.removePanel("BuyStrengthPanel");
		UILayer.removePanel("OutPanel");
	}
}
