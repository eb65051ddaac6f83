/**
 * 购买调用的参数
 */
public class PayInfo
{
    /// <summary>
    /// String fields start empty rather than null, and the numbers default to zero.
    /// </summary>
    public string product_id = string.Empty;
    public string out_goods_id = string.Empty;
    public int buyDiamonds;
    public float price;
}
