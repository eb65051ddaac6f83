/**
 * 舞台的标准尺寸(设计分辨率)
 */
public class StageConstant
{
	public const int STANDARD_WIDTH = 720;
	public const int STANDARD_HEIGHT = 1280;
}
