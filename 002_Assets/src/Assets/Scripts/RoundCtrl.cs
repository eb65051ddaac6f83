/*
 * On trigger entry, if bubble is set and no LoadingPanel is open, the entering object's index in
 * bubble.bubbles becomes the current bubble and choose() runs, with a button sound from the second
 * selection onward. While GamePlay is open, every entering collider not named Skill or BotColiider
 * also gets an AddScaleTo target of targetScale on all axes.
 */
using UnityEngine;

public class RoundCtrl : MonoBehaviour {
	public ChooseBubble bubble;
	public float targetScale;
	int	playSoundListen = 0;
	void OnTriggerEnter(Collider collider)
	{
		if (bubble != null && !UILayer.dicPanels.ContainsKey ("LoadingPanel")) {
			// IndexOf gives -1 when the collider's object is not in bubble.bubbles.
			bubble.currentBubble = System.Array.IndexOf (bubble.bubbles, collider.gameObject);
			if(playSoundListen == 1){
				NGUITools.PlaySound(Resources.Load("sounds/button",typeof(AudioClip))as AudioClip).volume =  GameMain.soundVol;	
			}
			playSoundListen = 1;
			bubble.choose();
		}

		if (!collider.name.Equals ("Skill") && !collider.name.Equals ("BotColiider") && UILayer.dicPanels.ContainsKey ("GamePlay")) {
			if(collider.GetComponent<AddScaleTo>() != null)
			{
				collider.GetComponent<AddScaleTo>().target = new Vector3(targetScale,targetScale,targetScale);
			}
			else
			{
                collider.gameObject.AddComponent<AddScaleTo>().target = new Vector3(targetScale, targetScale, targetScale);
			}
		}
	}
}
