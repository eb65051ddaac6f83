/*
 * Pages through tutorial panels one at a time, and the page control counts one more page than
 * there are panels (3 panels give 4). Stepping right past the last panel removes the NewPlayer
 * panel, saves isNewPlayer as 1 and sends game_start.
 */
using UnityEngine;

public class NewPlayerScript : MonoBehaviour 
{
	public GameObject[] info;

	public PageCtrl pagectrl;

	private int currentPage;

	void Awake()
	{
		pagectrl.pageCount = info.Length + 1;
	}
	
	void left()
	{
		info[currentPage].SetActive(false);
		currentPage--;
		info[currentPage].SetActive(true);
	}
	
	void right()
	{
		currentPage++;
		if(currentPage < info.Length)
		{
			info[currentPage - 1].SetActive(false);
			info[currentPage].SetActive(true);
		}
		else
		{
			currentPage = 0;
			UILayer.removePanel("NewPlayer");
			PlayerPrefs.SetInt("isNewPlayer", 1);
			GameData.gameModelLimit = true;
			MainFacade.instance.SendNotification("game_start");
		}
	}
}
