/// <summary>
/// 运动类型
/// </summary>
public class MovementType{
	//静态
	public const string STATIC = "static";//一成不变
    //线型
    public const string LINE = "line";//直线
    //线型圆周
    public const string CIRCLE = "circle";//圆
	//匀速各个方向
	public const string STRAIGHT = "straight";//直线
    //吸引
    public const string SUCK = "suck";//吸引
}
