/*
 * Opens or closes the code creation panel together with a reset Pearls panel, using an array body
 * of a show flag and, when showing, the chosen level number.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class CreateCodePanelCommand : SimpleCommand
{
	private object[] obj_arr;

	public override void Execute(INotification notification)
	{
		obj_arr = (object[])notification.Body;
		
		bool isShow = (bool)obj_arr[0];
		
		if (isShow)
		{
			UILayer.removePanel("TujianInfo");
			UILayer.addPanel("prefabs/Pearls",new UILayer.CallBack(callBackPearls));
			UILayer.addPanel("prefabs/CreateCodePanel",new UILayer.CallBack(callBackCreateCode));
		}
		else
		{
			UILayer.removePanel("Pearls");
			UILayer.removePanel("CreateCodePanel");
		}
	}

	private void callBackPearls(GameObject pearls)
	{
		pearls.GetComponent<PearlsScript>().reset();
	}

	private void callBackCreateCode(GameObject createCodePanel)
	{
		CreateCodePanel script = createCodePanel.GetComponent<CreateCodePanel>();

		// The second element must be a boxed int; unboxing any other type throws
		// InvalidCastException.
		script.chooseLevelNum = (int)obj_arr[1];
	}
}
