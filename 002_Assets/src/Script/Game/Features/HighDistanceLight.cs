/*
 * Activating the effect shakes the current camera and plays the boom sound; effectEnd destroys the
 * effect's own object.
 */
using UnityEngine;

public class HighDistanceLight : MonoBehaviour {

	private void effectEnd(){
		Destroy (gameObject);
	}

	public void crownDownEnd(){
		gameObject.SetActive (true);
		GameMain.currentCamera.gameObject.AddComponent<ShakeCamera>();
		NGUITools.PlaySound(Resources.Load("sounds/boom", typeof(AudioClip)) as AudioClip, GameMain.soundVol);
	}
}
