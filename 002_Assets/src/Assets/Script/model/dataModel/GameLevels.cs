/*
 * Flat copy of one stored level record; EncapsulateGameLevels writes it to PlayerPrefs as JSON and
 * reads it back.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// 关卡样式的特殊类(JSONObjects不能被序列化.转json字符串)
/// </summary>
public class GameLevels
{
    public int id;
    public string user_id;
    public int level_state;
    public int level_evaluation;
    public int level_no;
    public string item_style;
    public int num;
}
