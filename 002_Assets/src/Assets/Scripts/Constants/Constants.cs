/**
 * 通知名
 */
public class Constants
{
	public const string NOTIFICATION_BACK_MAIN = "back_main";
	public const string NOTIFICATION_GET_FISH_BY_CODE = "get_fish_by_code";
	public const string NOTIFICATION_PURCHASE_RESET_BUY_BUTTON = "reset_buy_button";
	public const string NOTIFICATION_PURCHASE_SET_SKUS = "set_skus";
	public const string TUJIAN_LOADED = "tujian_loaded";
}
