/*
 * Item row that LitJson deserializes from json/giftBagItems in LevelArrayJson.init.
 */
using UnityEngine;

public class GiftBagItems
{
    public int id;
    public int gift_id;
    public string item_name;
    public int item_type;
    public string item_style;
    public int num;
}
