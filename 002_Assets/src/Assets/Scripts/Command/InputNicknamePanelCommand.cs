/*
 * A bool body adds InputNicknamePanel when true and removes it when false.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class InputNicknamePanelCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		bool flag = (bool)notification.Body;
		if(flag){
			UILayer.addPanel("prefabs/InputNicknamePanel");
		}else{
			UILayer.removePanel("InputNicknamePanel");
		}
	}
}
