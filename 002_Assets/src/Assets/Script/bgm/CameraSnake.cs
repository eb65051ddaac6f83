/*
 * Shakes this transform around the position saved when a shake starts. setSnakeCamera arms the
 * shake and calls eventShake(false). Update then jitters x and y every ShakeFrame+1 frames until
 * ShakeTime runs out, restores the saved x and y, and calls eventShake(true). z is never changed.
 * eventShake must be assigned before either call, because both invoke it directly.
 */
using UnityEngine;
using System;

//摄像机晃动脚本
public class CameraSnake : MonoBehaviour
{
    private int FrameCount = 0;
    public Action<bool> eventShake;
    public bool isShake = false;

    //摄像机晃动强度
    private float shakeDelta = 0.005f;
    private Vector3 BeforePos = Vector3.zero;
    //晃动时间
    private float DurationTime = 0.5f;
    public float ShakeTime = 1f;
    public int ShakeFrame = 1;

    void Start()
    {
        ShakeTime = DurationTime;
        FrameCount = ShakeFrame;
        BeforePos = this.transform.position;
    }

    void Update()
    {
        snakeCamera(DurationTime);
    }

    /// <summary>
    /// 是摄像机晃动
    /// </summary>
    /// <param name="snaketime">晃动时间 决定幅度</param>
    private void snakeCamera(float snaketime)
    {
        if (isShake)
        {
            if (ShakeTime > 0)
            {
                // ShakeTime drops by a fixed 0.0167 per frame rather than by deltaTime, so the
                // duration counts frames. A duration of 0.5 lasts about 30 frames.
                ShakeTime -= 0.0167f;
                if (ShakeTime <= 0)
                {
                    isShake = false;
                    eventShake(true);
                    ShakeTime = snaketime;
                    this.transform.position = new Vector3(BeforePos.x, BeforePos.y, this.transform.position.z);
                }
                else if (FrameCount >= ShakeFrame)
                {
                    FrameCount = 0;
                    // Each axis is offset by -shakeDelta plus a value in [0, 0.02), so it lands
                    // between -0.005 and +0.015 of the saved position.
                    this.transform.position = new Vector3(BeforePos.x - shakeDelta + 0.02f * UnityEngine.Random.value, BeforePos.y - shakeDelta + 0.02f * UnityEngine.Random.value, this.transform.position.z);
                }
                else
                {
                    FrameCount++;
                }
            }
        }
    }

    /// <summary>
    /// 设置晃动
    /// </summary>
    /// <param name="durationTime">晃动时间</param>
    public void setSnakeCamera(float durationTime)
    {
        // Calls made while a shake is running are ignored, so the running duration is kept.
        if (!isShake)
        {
            isShake = true;
            eventShake(false);
            BeforePos = this.transform.position;
            DurationTime = durationTime;
            ShakeTime = durationTime;
        }
    }
}
