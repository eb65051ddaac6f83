/*
 * Opens the Welcome panel and enables the return button.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class InitCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		UILayer.addPanel("prefabs/Welcome");
		GameMain.isUseReturnBtn = true;
	}
}
