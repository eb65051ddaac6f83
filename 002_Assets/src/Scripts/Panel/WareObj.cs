/*
 * Shop cell that starts a purchase. BuyStrengthPanelScript fills its labels and goodsId, and buy
 * turns the shown texts back into a PayInfo and sends it as to_payment.
 */
using UnityEngine;
using System;
using System.Text;
using PureMVC.Patterns;

public class WareObj : MonoBehaviour
{
    public UILabel warePrice;
    public UILabel wareGift;
    public UILabel wareInfo;
    public UILabel currency;
    public string goodsId;
    public string out_goods_id;

    public GameObject giftObj;

    public UISprite itemBox;
    void buy(GameObject go)
    {
        // On the TEST platform a message is shown and no payment starts.
        if (GameData.platformType.Equals(PlatformType.TEST))
        {
            object[] infoObj = new object[1];
            infoObj[0] = I18N.text(1142);
            MainFacade.instance.SendNotification("out_panel", infoObj);
            return;
        }

        PayInfo payInfo = new PayInfo();
        payInfo.product_id = goodsId;
        payInfo.out_goods_id = out_goods_id;
        // wareInfo holds the purchased amount as plain digits, and int.Parse throws on anything
        // else.
        payInfo.buyDiamonds = int.Parse(wareInfo.text);
        string price = warePrice.text;
        price = getNumberFormat(price);
        payInfo.price = (float)Convert.ToDouble(price, System.Globalization.CultureInfo.InvariantCulture);
        MainFacade.instance.SendNotification("connection_panel", true);
        MainFacade.instance.SendNotification(("to_payment"), payInfo);
    }

    /// <summary>
    /// Keeps only digits and '.', dropping currency signs, spaces and commas. So "US$ 1,299.00"
    /// becomes "1299.00".
    /// </summary>
    private string getNumberFormat(string info)
    {
        StringBuilder sb = new StringBuilder();
        char[] charArray = info.ToCharArray();
        foreach (var c in charArray)
        {
            // A '.' is added here, then fails int.Parse below and is skipped there, so it appears
            // once.
            if (c.Equals('.'))
            {
                sb.Append(c);
            }
            try
            {
                int.Parse(c.ToString());
                sb.Append(c);
            }
            catch (Exception e)
            {

            }
        }
        return sb.ToString();
    }

}
