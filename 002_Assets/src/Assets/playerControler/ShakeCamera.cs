/*
 * Pulses the game camera's scale between its original value and 1.1 times that, looping every 0.15
 * s, for 0.3 s. It then removes the tween and itself, removes the "NoClick" panel and restores the
 * original scale.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {
    Vector3 originalProjection;

    Transform camera;

    float shakeTime = .3f;

    void Awake() {
        // Falls back to the object named "Camera" when GameMain.currentCamera is unset.
        if (GameMain.currentCamera == null)
            camera = GameObject.Find("Camera").transform;
        else
            camera = GameMain.currentCamera.transform;
        originalProjection = camera.localScale;
    }

	void Start () {
        TweenScale ts = camera.gameObject.AddComponent<TweenScale>();
        ts.duration = 0.15f;
        ts.from = originalProjection;
        ts.to = originalProjection * 1.1f;
        ts.style = UITweener.Style.Loop;
        Invoke("endShake", shakeTime);
	}
	
	void endShake() {
        Destroy(camera.GetComponent<TweenScale>());
        Destroy(GetComponent<ShakeCamera>());
        UILayer.removePanel("NoClick");
        // The scale is restored last, so it overrides whatever value the looping tween left
        // behind.
        camera.localScale = originalProjection;
    }
}
