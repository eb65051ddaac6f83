/*
 * Connection-error panel with three exits. quitGame backs out of open ranking or catalogue screens
 * to the main view and clears the loading overlays. retry re-sends the stored request. exit closes
 * the application.
 */
using UnityEngine;

public class ConnectionBreakPanelScript : MonoBehaviour 
{
	[HideInInspector]
	public string url;
	
	/// <summary>
	/// retry needs both this and url to be set before it runs.
	/// </summary>
	public HttpResponse.OnResponse onResponse;
	
	void quitGame()
	{
		// If both panels are open, the back-to-main notification is sent twice.
		if(UILayer.dicPanels.ContainsKey("RankList")){
            MainFacade.instance.SendNotification(Constants.NOTIFICATION_BACK_MAIN);
        }
		if(UILayer.dicPanels.ContainsKey("TujianPanel")){
			MainFacade.instance.SendNotification(Constants.NOTIFICATION_BACK_MAIN);
		}
		
		MainFacade.instance.SendNotification("connection_panel",false);
		UILayer.removePanel("ConnectionBreakPanel");
        MainFacade.instance.SendNotification("loading_game",false);
	}
	
	public void exit(){
		// Application.Quit is ignored in the Unity editor.
		Application.Quit();
	}
	
	public void retry(){
		UILayer.removePanel("ConnectionBreakPanel");
		HttpResponse.retry(onResponse,url);
	}
}
