/*
 * Diamond store item that LitJson deserializes from json/wares in LevelArrayJson.init.
 */
using UnityEngine;

public class DiamondWare
{
    public  int id;
    public  string ware_id;
    public  string channel;
    public int get_num;
    public int give_num;
    public  float price;
}
