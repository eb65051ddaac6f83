using UnityEngine;

public class BuyPanelObj : MonoBehaviour{
	//tweenposition
	public TweenPosition tp;
	
	//about main information
	public UILabel wareInfo;
	public UILabel wareTitle;
	
	//show self
	public void show(string info,string title){
		gameObject.SetActive (true);
		wareInfo.text = info;
		wareTitle.text = title;
		this.tp.Play ();
	}
	
	//hidden self
	public void hidden(){
		gameObject.SetActive (false);
		this.tp.ResetToBeginning ();
	}
	
}
