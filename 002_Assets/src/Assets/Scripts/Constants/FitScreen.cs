using UnityEngine;

/**
 * 屏幕相对标准尺寸的比例
 */
public class FitScreen
{
	public static float xPercent {
		get { return (float)Screen.width / StageConstant.STANDARD_WIDTH; }
	}

	public static float yPercent {
		get { return (float)Screen.height / StageConstant.STANDARD_HEIGHT; }
	}
}
