/*
 * Ends a level. With a null notification body it plays the perfect or goal sound, chosen by
 * GameData.isAllClear. It then blocks input with a NoClick panel, clears the GameMain flags, stops
 * the camera and opens PassLevel after a 1.0 delay.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.almetor.core;

public class GameOverByLevelCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		// A non-null body, such as the "die" string sent when revive is declined, skips the finish
		// sound entirely.
		if (notification.Body != null) {
		} else {
			if (GameData.isAllClear) {
				AudioSource aso = NGUITools.PlaySound (Resources.Load ("sounds/perfect", typeof(AudioClip)) as AudioClip);
				aso.volume = GameMain.soundVol;
			} else {
				AudioSource aso = NGUITools.PlaySound (Resources.Load ("sounds/goal", typeof(AudioClip)) as AudioClip);
				aso.volume = GameMain.soundVol;
			}

		}
		UILayer.addPanel ("prefabs/NoClick");
		GameMain.isFinger = false;
		GameMain.isStart = false;
		GameMain.isUseReturnBtn = false;
		CameraData.stop ();
		System.GC.Collect ();
		DelayInvoke.call (new Invokee (gameOver), 1.0f, "gameOver");
	}

	private void gameOver()
	{
		UILayer.addPanel ("prefabs/PassLevel");
	}
}
