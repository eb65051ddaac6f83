// A background layer that, once enabled, scrolls on its own at the mid-layer background speed.
using UnityEngine;

public class SingleBg : MonoBehaviour {

	void Update () {
		if(!GameMain.isPause)
		{
			transform.Translate(new Vector3(0, -CameraData.midSpeed * Time.deltaTime, 0));
		}
	}
}
