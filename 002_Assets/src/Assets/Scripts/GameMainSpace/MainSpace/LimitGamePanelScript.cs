/*
 * Panel that shows the user's scores and the GameData.endless_str strength cost; startGame sends
 * use_strength with that cost, and close hides BlackBoard and removes the panel.
 */
using UnityEngine;

public class LimitGamePanelScript : MonoBehaviour {

	public UILabel scores;
	public UILabel strengthPoint;
	User user;

	void Start () {
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		scores.text = user.scores.ToString();
		strengthPoint.text = GameData.endless_str.ToString();//闯关肯定是20
	}
	void startGame()
	{
		MainFacade.instance.SendNotification("use_strength", GameData.endless_str);
	}

	void close()
	{
		UILayer.dicPanels["BlackBoard"].SetActive(false);
		UILayer.removePanel("LimitGamePanel");
	}

}
