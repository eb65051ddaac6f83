/**
 * 选择图鉴的类型: 雄鱼, 雌鱼, 垃圾, 道具
 */
public class ChooseTuJianType
{
	public const int HE = 0;
	public const int TA = 1;
	public const int FISH = 2;
	public const int PROP = 3;
}
