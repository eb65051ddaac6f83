/*
 * The body is [bool, UserItems]. True adds a GetFishPanel instance and passes it the items. False
 * removes the GetFishPanel instances and sends input_code false.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GetFishPanelCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		object[] obj = (object[])notification.Body;
		bool flag = (bool)obj[0];
		if(flag){
			GameObject getFishPanel = UILayer.addPanels("prefabs/GetFishPanel");
			GetFishPanelScript script = getFishPanel.GetComponent<GetFishPanelScript>();
			UserItems userItems = (UserItems)obj[1];
			// When the notification type is "run", the first GetFishPanel in the list is also
			// activated.
			if(notification.Type!=null && notification.Type.Equals("run")){
				UILayer.dicPanelList["GetFishPanel"][0].SetActive(true);
			}
			script.rewardInfo(userItems);
		}else{
			UILayer.removePanels("GetFishPanel");
			MainFacade.instance.SendNotification("input_code", false);
		}
	}
}
