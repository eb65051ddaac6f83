/**
 * 背包物品的类型(item_type)
 */
public class UserItemType
{
	public const int FISH = PropTypes.fish;
	public const int RUBBISH = PropTypes.rubbish;
	public const int REWARD = PropTypes.endlessBox;
	public const int PROP = PropTypes.breedProp;
}
