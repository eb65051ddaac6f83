/*
 * Gift bag record that LitJson deserializes from json/giftBag into LevelArrayJson.giftBagList.
 */
using UnityEngine;

public class GiftBag
{
    public int id;
    public string title;
    public string create_time;
    public string update_time;
    public int price;
    public string pic;
    public bool purchase;
    public int discount;
    public int pay_type;
}
