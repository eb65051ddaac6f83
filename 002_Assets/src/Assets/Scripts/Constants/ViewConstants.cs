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
	public static readonly string[] rubbishLabels = labels ("laji_", 1, 44);
	//泡泡的名字和介绍
	public static readonly string[] bubbleNameLabels = labels ("bubble_name_", 0, 9);
	public static readonly string[] bubbleInfoLabels = labels ("bubble_info_", 0, 9);

	private static string[] labels (string prefix, int first, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++) {
			names [i] = prefix + (first + i);
		}
		return names;
	}
}
