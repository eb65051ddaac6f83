/**
 * 计费点HashMap value中的值
 */
public class GoodsType{

    /// <summary>
    /// Static and writable, starting empty, so one value is shared app-wide.
    /// </summary>
    public static string waresJson = string.Empty;

    public const	string PRODUCT_ID	=	"YOUR_PRODUCT_ID.Test";

    public const string STRENGTH_ID = "strength";
    public const string REVIVE_ID = "revive";
    public const string DIAMOND_ID = "diamond";
    public const string BUBBLES_ID = "bubbles";

    public const string STRENGTH_ID_EN = "strength_en";
    public const string REVIVE_ID_EN = "revive_en";
    public const string DIAMOND_ID_EN = "diamond_en";
    public const string BUBBLES_ID_EN = "bubbles_en";

    public const string FIRST_PAY = "first_pay";

    public const	string	PAY_100     =   "DM_100";
    public const	string	PAY_1	=   "DM_1";
    public const	string	PAY_2	=   "DM_2";
    public const	string	PAY_3	=   "DM_3";
    public const	string	PAY_4	=   "DM_4";
    public const	string	PAY_5	=   "DM_5";

    /// <summary>
    /// PAYS, GIFT_NUM, WARES_NUM and PAYS_PRICE run in parallel, so index i describes one pack. For
    /// example, index 2 is DM_2, with 100 wares, 20 gift and price 10.
    /// </summary>
    public static readonly	string[]	PAYS = new string[]{PAY_100,PAY_1,PAY_2,PAY_3,PAY_4,PAY_5};

    /// <summary>
    /// readonly fixes only the array reference; the elements can still be reassigned.
    /// </summary>
    public static readonly int[]	GIFT_NUM = new int[]{0,5,20,90,200,1000};
    public static readonly int[]	WARES_NUM = new int[]{10,50,100,300,500,1000};

    public static readonly float[]	PAYS_PRICE = new float[]{1f,5f,10f,30f,50f,100f};


}
