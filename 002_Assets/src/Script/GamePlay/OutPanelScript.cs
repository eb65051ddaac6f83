/*
 * Runs a message popup whose confirm action depends on the text it shows. infoLabel is compared
 * with localized texts 1003, 1042, 1218 and 1250 to buy strength, get strength, quit or open
 * choose_tujian. out_panel is always sent afterwards.
 */
using UnityEngine;

public class OutPanelScript : MonoBehaviour {


	public UILabel infoLabel;
	
	
	public GameObject tweenBtn;
	
	
	private void confirm(){
		removePanel();
	}
	
	private void removePanel(){

		// Each check is a separate if and needs an exact match with the current localized string;
		// text that matches none of them only closes the panel.
		if (infoLabel.text.Equals(I18N.text(1003))) {
			MainFacade.instance.SendNotification ("buy_strength", true);
		}
		
		if (infoLabel.text.Equals(I18N.text(1042))) {
			
			MainFacade.instance.SendNotification ("get_strength", true);
			
		}
		
		if(infoLabel.text.Equals(I18N.text(1218))){
			Application.Quit();
		}
		
		if(infoLabel.text.Equals(I18N.text(1250))){
			object[] parameters = {false};
			MainFacade.instance.SendNotification("choose_tujian", parameters);
			
		}
		
		MainFacade.instance.SendNotification("out_panel");
		
	}
	

	void Awake () {
		Invoke ("btnAppear", 0.5f);
	}
	
	public void overDown(){
		tweenBtn.SetActive(true);
	}
	private void btnAppear(){
		tweenBtn.SetActive(true);
	}
}
