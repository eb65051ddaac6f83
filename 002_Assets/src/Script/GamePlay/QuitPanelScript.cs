/*
 * Asks the player to confirm quitting: cancel sends quit_game with false, confirm exits the
 * application, and the button appears 0.5 seconds after Awake.
 */
using UnityEngine;

public class QuitPanelScript : MonoBehaviour {

	public GameObject tweenBtn;

	private void cancel(){
		MainFacade.instance.SendNotification ("quit_game", false);
	}
	
	private void confirm(){
		Application.Quit ();
	}
	
	// Use this for initialization
	void Awake () {
		Invoke ("btnAppear", 0.5f);
	}

	private void btnAppear(){
		tweenBtn.SetActive (true);
	}
	
	public void overDown(){

	}
}
