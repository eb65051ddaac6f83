using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System.Text;

/**
 * 玩家数据封装
 */
public class EncapsulateUser
{
    /// <summary>
    /// Shared instance that the static entry points forward to, so the private parsing methods run
    /// on this one object.
    /// </summary>
    public static EncapsulateUser instance = new EncapsulateUser();
    public const string default_userId = "default";
    private string sUser = "user";

    public delegate void BackPlayer(Player player);

    private string firend_list = "friend_list";

    private string strength = "strength";
    private string id = "_id";
    private string uid = "uid";
    private string age = "age";
    private string best_distance = "best_distance";
    private string best_score = "best_score";
    private string all = "all";
    private string week = "week";
    private string name = "name";
    private string limit_strength = "limit_strength";
    private string pic = "pic";
    private string remain_seconds = "remain_seconds";
    private string pearls = "pearls";


    public EncapsulateUser()
    {
    }

	#region Json解析为User
    /**
	 * json数据请求成需要的数据类型
	 */
    public static User encapsulation(JSONNode jsn)
    {
        // The node must wrap the user fields under a "user" key; that inner node is what
        // getUserData reads.
        return instance.playerObj(jsn);
    }

    public static User encapsulation(string json)
    {
        // The whole string is parsed as the user object itself, with no "user" wrapper, unlike the
        // JSONNode overload.
        return instance.playerObj(json);
    }
    private  User playerObj(string json)
    {
        JSONNode jsonNode = JSON.Parse(json);
        return getUserData(jsonNode);
    }
    private  User playerObj(JSONNode jsn)
    {
        JSONNode jsonNode = jsn["user"];
        return getUserData(jsonNode);
    }

    /// <summary>
    /// Writes into the User already held by the MainData proxy, so every holder of that reference
    /// sees the new values. Keys missing from the node give SimpleJSON's defaults: empty string, 0
    /// or false.
    /// </summary>
    private  User getUserData(JSONNode jsonNode)
    {
        User user = ((MainData)MainFacade.instance.RetrieveProxy(MainData.NAME)).user;
        user.user_id = jsonNode["user_id"].Value;
        user.login_id = jsonNode["login_id"].Value;
        user.pwd = jsonNode["pwd"].Value;
        user.nickname = jsonNode["nickname"].Value;
        user.limit_strength = jsonNode["limit_strength"].AsBool;
        user.strength_ceiling = jsonNode["strength_ceiling"].AsInt;
        user.strength = jsonNode["strength"].AsInt;
        user.strength_time = jsonNode["strength_time"].Value;
        user.rank = jsonNode["rank"].AsInt;
        user.scores = jsonNode["scores"].AsInt;
        user.diamonds = jsonNode["diamonds"].AsInt;
        user.current_level = jsonNode["current_level"].AsInt;
        user.level_lock = jsonNode["level_lock"].AsBool;
        user.bubbles = jsonNode["bubbles"].Value;
        user.item_cols = jsonNode["item_cols"].AsInt;
        user.buyRevive = jsonNode["buyRevive"].AsBool;
        user.revive_time = jsonNode["revive_time"].Value;
        user.revice_num = jsonNode["revice_num"].AsInt;
        user.update_time = jsonNode["update_time"].Value;
        user.pic = jsonNode["pic"].Value;
        user.sign_date = jsonNode["sign_date"].Value;
        user.sign_in_times = jsonNode["sign_in_times"].AsInt;
        user.sign_days = jsonNode["sign_days"].AsInt;
        user.un_sign_days = jsonNode["un_sign_days"].AsInt;
        user.getHoliday = jsonNode["getHoliday"].AsBool;
        user.gold = jsonNode["gold"].AsInt;
        user.tickets = jsonNode["tickets"].AsInt;
        ((MainData)MainFacade.instance.RetrieveProxy(MainData.NAME)).persistence();
        return user;
    }
	#endregion
	#region User解析为Json
    public  static string createUserJson(User user)
    {
        // Builds the text by concatenation. Only nickname goes through LitJson, which quotes and
        // escapes it. The other string values are placed between quotes as they are.
        StringBuilder sb = new StringBuilder();
        sb.Append("{");
        sb.Append("\"" + "user_id" + "\"" + ":" + "\"" + user.user_id + "\"" + ",");
        sb.Append("\"" + "login_id" + "\"" + ":" + "\"" + user.login_id + "\"" + ",");
        sb.Append("\"" + "pwd" + "\"" + ":" + "\"" + user.pwd + "\"" + ",");
        sb.Append("\"" + "nickname" + "\"" + ":" + LitJson.JsonMapper.ToJson(user.nickname) + ",");
        // Booleans here are written as lowercase literals, so True becomes true. Most numbers are
        // written as quoted strings, for example "strength":"5".
        sb.Append("\"" + "limit_strength" + "\"" + ":" + user.limit_strength.ToString().ToLower() + ",");
        sb.Append("\"" + "strength" + "\"" + ":" + "\"" + user.strength + "\"" + ",");
        sb.Append("\"" + "strength_ceiling" + "\"" + ":" + "\"" + user.strength_ceiling + "\"" + ",");
        sb.Append("\"" + "strength_time" + "\"" + ":" + "\"" + user.strength_time + "\"" + ",");
        sb.Append("\"" + "rank" + "\"" + ":" + "\"" + user.rank + "\"" + ",");
        sb.Append("\"" + "scores" + "\"" + ":" + "\"" + user.scores + "\"" + ",");
        sb.Append("\"" + "diamonds" + "\"" + ":" + "\"" + user.diamonds + "\"" + ",");
        sb.Append("\"" + "current_level" + "\"" + ":" + "\"" + user.current_level + "\"" + ",");
        // level_lock is written between quotes with bool.ToString, so it appears as "True" or
        // "False" rather than as a JSON literal.
        sb.Append("\"" + "level_lock" + "\"" + ":" + "\"" + user.level_lock + "\"" + ",");
        sb.Append("\"" + "bubbles" + "\"" + ":" + "\"" + user.bubbles + "\"" + ",");
        sb.Append("\"" + "item_cols" + "\"" + ":" + "\"" + user.item_cols + "\"" + ",");
        sb.Append("\"" + "buyRevive" + "\"" + ":" + user.buyRevive.ToString().ToLower() + ",");
        sb.Append("\"" + "revive_time" + "\"" + ":" + "\"" + user.revive_time + "\"" + ",");
        sb.Append("\"" + "revice_num" + "\"" + ":" + "\"" + user.revice_num + "\"" + ",");
        sb.Append("\"" + "update_time" + "\"" + ":" + "\"" + user.update_time + "\"" + ",");
        sb.Append("\"" + "pic" + "\"" + ":" + "\"" + user.pic + "\"" + ",");
        sb.Append("\"" + "sign_date" + "\"" + ":" + "\"" + user.sign_date + "\"" + ",");
        sb.Append("\"" + "sign_in_times" + "\"" + ":" + "\"" + user.sign_in_times + "\"" + ",");
        sb.Append("\"" + "sign_days" + "\"" + ":" + "\"" + user.sign_days + "\"" + ",");
        // The last pair has no trailing comma, so a field appended after it needs a comma added
        // here. getHoliday, gold and tickets are not written.
        sb.Append("\"" + "un_sign_days" + "\"" + ":" + "\"" + user.un_sign_days + "\"");
        sb.Append("}");
        return sb.ToString();
    }
	#endregion
	#region 好友解析
    /**
	 * 获取好友列表
	 * 
	 */
    public static List<UserFriend> encapsulationFriend(string json)
    {
        return instance.getFriendUser(json);
    }
    private List<UserFriend> getFriendUser(string json)
    {
        // The text must parse to a top-level array. Each element becomes one UserFriend. Only
        // nickname, scores and user_id are filled, and the other fields keep their defaults.
        List<UserFriend> playerFriends = new List<UserFriend>();
        JSONNode jsonNode = JSON.Parse(json);
        JSONArray jsonArray = jsonNode.AsArray;
        for (int i = 0; i < jsonArray.Count; i++)
        {
            UserFriend playerFriend = new UserFriend();
            playerFriend.nickname = Unicode2Chinese(jsonArray[i]["nickname"].Value);
            playerFriend.scores = jsonArray[i]["scores"].AsInt;
            playerFriend.user_id = jsonArray[i]["user_id"].Value;
            playerFriends.Add(playerFriend);
        }
        return playerFriends;
    }

    /// <summary>
    /// Same mapping as the string overload, but the node passed in must already be the array
    /// itself.
    /// </summary>
    public static List<UserFriend> getFriendUser(JSONNode jsonNode)
    {
        List<UserFriend> playerFriends = new List<UserFriend>();
        JSONArray jsonArray = jsonNode.AsArray;
        for (int i = 0; i < jsonArray.Count; i++)
        {
            UserFriend playerFriend = new UserFriend();
            playerFriend.nickname = Unicode2Chinese(jsonArray[i]["nickname"].Value);
            playerFriend.scores = jsonArray[i]["scores"].AsInt;
            playerFriend.user_id = jsonArray[i]["user_id"].Value;
            playerFriends.Add(playerFriend);
        }
        return playerFriends;
    }
	#endregion
	#region 编码转换

    /// <summary>
    /// 将中文转化为Unicode编码
    /// </summary>
    public static string Chinese2Unicode(string strChinese)
    {
        StringBuilder sb = new StringBuilder();

        // Empty input skips the loop and returns an empty string.
        if (!strChinese.Equals(string.Empty))
        {
            char[] chars = strChinese.ToCharArray();

            foreach (char c in chars)
            {
                string s = string.Empty;
                // The escape is built first and is replaced by the plain character when c is below
                // 0x100.
                s += "\\u" + ((int)c).ToString("x4");
                if (c < 0x100)
                {
                    s = c.ToString();
                }
                sb.Append(s);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// 将Unicode编码转换为中文字符串
    /// </summary>
    public static string Unicode2Chinese(string strUnicode)
    {
        StringBuilder sb = new StringBuilder();

        if (!strUnicode.Equals(string.Empty))
        {
            string[] str = strUnicode.Split(new string[] { "\\u" }, System.StringSplitOptions.RemoveEmptyEntries);

            List<string> listChar = new List<string>();
            listChar.AddRange(str);

            if (!strUnicode.StartsWith("\\u"))
            {
                sb.Append(listChar[0]);
                listChar.RemoveAt(0);
            }

            foreach (string s in listChar)
            {
                string left = string.Empty;
                string right = string.Empty;

                // A piece longer than four characters holds one escape followed by plain text,
                // which is appended after the decoded character.
                if (s.Length > 4)
                {
                    left = s.Substring(4);
                    right = s.Substring(0, 4);
                }
                else
                {
                    right = s;
                }

                // Encoding.Unicode is little-endian UTF-16, so the low byte, taken from the last
                // two hex digits, goes first. For "4e2d" the bytes are 0x2d then 0x4e.
                byte[] bytes = new byte[2];
                // A piece shorter than two characters makes Substring throw, and non-hex digits
                // make Convert.ToInt32 throw a FormatException.
                int n = Convert.ToInt32(right.Substring(0, 2), 16);
                int n2 = Convert.ToInt32(right.Substring(2), 16);

                bytes[0] = (byte)n2;
                bytes[1] = (byte)n;

                sb.Append(Encoding.Unicode.GetString(bytes, 0, bytes.Length));
                sb.Append(left);
            }
        }
        return sb.ToString();
    }
	#endregion
}
