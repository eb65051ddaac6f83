// For items that do not flow with their group: moves them back by the group's extra scroll so they keep pace with the background.
using UnityEngine;

public class SingleFishBg : MonoBehaviour {

	void Update () {
		if(!GameMain.isPause && GameMain.isStart)
		{
			// 组以_targetCameraSpeed下移，背景以speed下移
			transform.Translate(new Vector3(0, (CameraData._targetCameraSpeed - CameraData.speed) * Time.deltaTime, 0));
		}
	}
}
