/**
 * 视图常量
 */
public class ViewConstants
{
	//泡泡的5个通道的x坐标
	public static readonly float[] CHENNEL = {-240f, -120f, 0f, 120f, 240f};
	//物品组之间的间距: 关卡模式, 无尽模式
	public static readonly float[] ITEM_STAGE = {400f, 300f};
	//大鱼出现的距离
	public static readonly int[] BIG_FISH_APPEAR = {3000, 1500};
	//垃圾的名字和介绍("名字#介绍"), 按垃圾编号
	public static readonly int[] rubbishLabels = {3001, 3002, 3003, 3004, 3005, 3006, 3007, 3008, 3009, 3010};
	//泡泡的名字和介绍
	public static readonly int[] bubbleNameLabels = {3101, 3102, 3103, 3104, 3105, 3106, 3107, 3108, 3109};
	public static readonly int[] bubbleInfoLabels = {3111, 3112, 3113, 3114, 3115, 3116, 3117, 3118, 3119};
}
