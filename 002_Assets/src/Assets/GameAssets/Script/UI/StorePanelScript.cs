/*
 * Steps through a sequence of intro pages. Leaving the last page, or calling startGame, marks the
 * player as no longer new and switches to level selection.
 */
using UnityEngine;

public class StorePanelScript : MonoBehaviour {

	public GameObject[] stores;
	public UILabel currentPageLabel;
	public GameObject page;
	private int index;

	public TweenPosition passEffect;
	public TweenPosition passEffectBack;


	void next () {	
		index++;

		// index reaches stores.Length only after the last page; with 3 pages, the third call to
		// next finishes the sequence.
		if (index == stores.Length) {
            PlayerPrefs.SetInt("isNewPlayer", 1);
            GameData.isNewPlayer = false;
            GameMain.isUseReturnBtn = true;
			MainFacade.instance.SendNotification("choose_level");
			MainFacade.instance.SendNotification("store_panel",false);
		}
		else{
            stores[index-1].SetActive(false);
            stores[index].SetActive(true);
        }
	}
	
	void OnSwipe (SwipeGesture gesture) {
    }

	private void animationPlay(TweenPosition effect){
		page.SetActive(false);
		
		// Fades in the page at index while the page-turn tween and a sound play. passEffectEnd
		// then hides the tweens and shows the one-based page number.
		TweenAlpha ta = stores[index].GetComponent<TweenAlpha>();
		ta.ResetToBeginning();
		ta.Play();
		stores[index].SetActive(true);

		effect.gameObject.SetActive(true);
		effect.ResetToBeginning();
		effect.Play();
		NGUITools.PlaySound(Resources.Load("sounds/book", typeof(AudioClip)) as AudioClip).volume = GameMain.soundVol;
	}

	public void passEffectEnd(){
		passEffect.gameObject.SetActive(false);
		passEffectBack.gameObject.SetActive(false);
		currentPageLabel.text = (index + 1) + string.Empty;
		page.SetActive(true);
	}

    void startGame()
    {
        PlayerPrefs.SetInt("isNewPlayer", 1);
        GameData.isNewPlayer = false;
        GameMain.isUseReturnBtn = true;
        MainFacade.instance.SendNotification("choose_level");
        MainFacade.instance.SendNotification("store_panel", false);
    }
}
