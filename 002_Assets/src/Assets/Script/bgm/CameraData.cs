/// <summary>
/// 摄像机数据
/// </summary>
public class CameraData{
    //默认速度
    public const float normalSpeed = 0.1f;
    //默认目标速度
    public const float normalTargetSpeed = 0.6f;
    //最大速度
    public const float maxSpeed = 1.0f;
    //速度增加量
    public const float addSpeed = 0.02f;
    //速度到达最大值的距离
    public const float addSpeedLength = 50;
    //普通中层速度
    public const float normalMidSpeed = 0.05f;
    //普通深层速度
    public const float normalDepth4Speed = 0.02f;
    
    //速度
    public static float speed = 0;
    //目标速度 
    public static float _targetCameraSpeed;
    //实际目标速度
    public static float _realTargetCameraSpeed;
    //中层背景偏移速度
    public static float midSpeed;
    //深海背景偏移速度
    public static float depth4Speed;

    public int standardY;//每次先记录一下，然后设置结束值

	/// <summary>
	/// Restores the four shared speeds to their normal constants. _realTargetCameraSpeed is left
	/// untouched.
	/// </summary>
	public static void init()
	{
        speed = normalSpeed;
        _targetCameraSpeed = normalTargetSpeed;
        midSpeed = normalMidSpeed;
        depth4Speed = normalDepth4Speed;
    }

    //停止移动
    public static void stop() {
        // Zeroes the same four values that init sets.
        speed = 0;
        _targetCameraSpeed = 0;
        midSpeed = 0;
        depth4Speed = 0;
    }
	
    /// <summary>
    /// 按百分比减少速度
    /// </summary>
    /// <param name="percent">速度百分比</param>
    public static void setSpeed(float percent) {
        // Each speed is scaled by (1 - percent). For example, 0.25 gives speed 0.075 and target
        // 0.45. A percent of 1 matches stop(), and values above 1 make the speeds negative.
        speed = normalSpeed - normalSpeed * percent;
        _targetCameraSpeed = normalTargetSpeed - normalTargetSpeed * percent;
        midSpeed = normalMidSpeed - normalMidSpeed * percent;
        depth4Speed = normalDepth4Speed - normalDepth4Speed * percent;
    }
}
