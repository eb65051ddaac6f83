/**
 * 道具类型
 */
public class PropTypes
{
    /**
	 * 鱼
	 */
    public const int fish = 1;
    /**
	 * 垃圾
	 * 
	 */
    public const int rubbish = 2;
    /**
	 * 无尽框道具
	 */
    public const int endlessBox = 50;
    /**
	 * 产卵道具
	 */
    public const int breedProp = 100;

    /// <summary>
    /// The constants are read statically, for example PropTypes.fish, so no instance is needed.
    /// </summary>
    public PropTypes()
    {
    }
}
