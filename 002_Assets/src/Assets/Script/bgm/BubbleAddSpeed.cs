/*
 * Eases the shared CameraData._targetCameraSpeed toward targetSpeed every frame. It raises the
 * speed when isSpeedUp is set and lowers it otherwise. Once the goal is reached, it clamps the
 * speed there and removes this component.
 */
using UnityEngine;

/// <summary>
/// 增速泡泡   
/// </summary>
public class BubbleAddSpeed : MonoBehaviour {
    //目标速度
    public float targetSpeed;
    //增速的时间
    public float time;

    public bool isSpeedUp = true;

    void Update () {
        if (isSpeedUp)
        {
            // The speed rises by `time` units per second. For example, time 0.5 starting from 0.6
            // reaches a targetSpeed of 1.0 after 0.8 s.
            CameraData._targetCameraSpeed += time * Time.deltaTime;
            if (CameraData._targetCameraSpeed >= targetSpeed) {
                CameraData._targetCameraSpeed = targetSpeed;
                Destroy(GetComponent<BubbleAddSpeed>());
            }
        }
        else
        {
            CameraData._targetCameraSpeed -= time * Time.deltaTime;
            // The distance term falls from 10 to 0 as moveDistance goes from 0 to 500, and it
            // never drops below 0. targetSpeed = 1 - d²/250, so the floor is 0.6 at the start and
            // 1.0 from 500 onward.
            float distance = 10f - InGameStatisScript.moveDistance / 50f >= 0 ? 10f - InGameStatisScript.moveDistance / 50f : 0;
            targetSpeed = 1f - distance * distance / 250;
            if (CameraData._targetCameraSpeed <= targetSpeed)
            {
                CameraData._targetCameraSpeed = targetSpeed;
                // The "speed_low" notice is sent only when the lowering branch reaches its floor.
                MainFacade.instance.SendNotification("speed_low");
                Destroy(GetComponent<BubbleAddSpeed>());
            }
        }
	}
}
