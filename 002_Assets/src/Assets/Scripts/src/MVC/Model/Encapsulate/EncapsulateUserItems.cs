/*
 * Parses item JSON into UserItems and sorts the results into two static stores. userItemsDic is
 * keyed by item_style for most item types. propsDic maps item types 5 and 6 to their counts. A
 * later entry with the same key replaces the earlier one, so the stores hold the latest state
 * rather than sums. getUserItems and createUserItem also record fish seen for the first time
 * through PlayerPrefs counters and a "tujian_click" notification; init does not. Each path ends
 * with MainData.persistence, which writes MainData's own fields; the static dictionaries here are
 * separate objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class EncapsulateUserItems
{
    /// <summary>
    /// All members used here are static; this instance is kept alongside them.
    /// </summary>
    public static EncapsulateUserItems instance = new EncapsulateUserItems();

    /// <summary>
    /// Holds the whole UserItems for every type other than 5 and 6, keyed by item_style.
    /// </summary>
    public static Dictionary<string, UserItems> userItemsDic = new Dictionary<string, UserItems>();
    /// <summary>
    /// Maps item type to num, and is filled only for item types 5 and 6.
    /// </summary>
    public static Dictionary<int, int> propsDic = new Dictionary<int, int>();

    public EncapsulateUserItems()
    {
    }

    /// <summary>
    /// Fills the dictionaries without the fish-collection bookkeeping that getUserItems and
    /// createUserItem perform.
    /// </summary>
    public static void init(JSONNode jsonNode)
    {
        //init user_items
        initUserItems(jsonNode);
    }

    /**
	 * 初始化userItems
	 * 
	 */
    private static void initUserItems(JSONNode jsonNode)
    {
        JSONNode jsonArray = jsonNode["items"].AsArray;
        if (jsonArray != null)
        {
            for (int i = 0; i < jsonArray.Count; i++)
            {
                JSONNode node = jsonArray[i];
                // Skips missing entries and JSON nulls, whose value text SimpleJSON reports as
                // "null".
                if (node != null && !node.Value.Equals("null"))
                {
                    UserItems userItem = new UserItems();
                    userItem.id = node["id"].AsInt;
                    userItem.item_type = node["item_type"].AsInt;
                    userItem.item_style = node["item_style"].Value;
                    userItem.item_level = node["item_level"].AsInt;
                    userItem.num = node["num"].AsInt;
                    // Items of types 5 and 6 keep only their count. For example,
                    // {item_type:5,num:3} sets propsDic[5] to 3 and replaces any earlier count.
                    if (userItem.item_type != 5 && userItem.item_type != 6)
                    {
                        if (userItemsDic.ContainsKey(userItem.item_style))
                        {
                            userItemsDic[userItem.item_style] = userItem;
                        }
                        else
                        {
                            userItemsDic.Add(userItem.item_style, userItem);
                        }

                    }
                    else
                    {
                        if (propsDic.ContainsKey(userItem.item_type))
                        {
                            propsDic[userItem.item_type] = userItem.num;
                        }
                        else
                        {
                            propsDic.Add(userItem.item_type, userItem.num);
                        }
                    }
                }
            }
        }
        ((MainData)MainFacade.instance.RetrieveProxy(MainData.NAME)).persistence();

    }

    /**
	 * 获取所有道具数据
	 * @param jsonNode
	 * 
	 */
    public static void getUserItems(JSONNode jsonNode)
    {
        // Same parsing as initUserItems, plus first-collection tracking for fish.
        JSONNode jsonArray = jsonNode["items"].AsArray;
        if (jsonArray != null)
        {
            for (int i = 0; i < jsonArray.Count; i++)
            {
                JSONNode node = jsonArray[i];
                if (node != null && !node.Value.Equals("null"))
                {
                    UserItems userItem = new UserItems();
                    userItem.id = node["id"].AsInt;
                    userItem.item_type = node["item_type"].AsInt;
                    userItem.item_style = node["item_style"].Value;
                    userItem.num = node["num"].AsInt;
                    userItem.item_level = node["item_level"].AsInt;
                    if (userItem.item_type != 5 && userItem.item_type != 6)
                    {
                        if (userItemsDic.ContainsKey(userItem.item_style))
                        {
                            userItemsDic[userItem.item_style] = userItem;
                        }
                        else
                        {
                            userItemsDic.Add(userItem.item_style, userItem);

                            // The check runs only for a fish style newly added to the dictionary
                            // that has no PlayerPrefs flag yet. When a style first arrives,
                            // "tujian" goes from 0 to 1 and "fishtujian" plus the style is set to
                            // 1, so the style is not counted again. A fish already in
                            // userItemsDic, for example one added through init, never reaches this
                            // check.
                            if(userItem.item_type==PropTypes.fish
                               && PlayerPrefs.GetInt("fishtujian"+userItem.item_style)==0){
                                //图鉴增加鱼
                                PlayerPrefs.SetInt("tujian",PlayerPrefs.GetInt("tujian")+1);
                                PlayerPrefs.SetInt("fishtujian"+userItem.item_style, 1);
                                MainFacade.instance.SendNotification("tujian_click");
                            }
                        }

                    }
                    else
                    {
                        if (propsDic.ContainsKey(userItem.item_type))
                        {
                            propsDic[userItem.item_type] = userItem.num;
                        }
                        else
                        {
                            propsDic.Add(userItem.item_type, userItem.num);
                        }
                    }
                }
            }
        }
        ((MainData)MainFacade.instance.RetrieveProxy(MainData.NAME)).persistence();

    }

  


    /**
	 * 返回UserItem
	 * @param json
	 * @return 
	 */
    public static UserItems retrieveUserItems(string json)
    {
        // Parses a single item object, not an array.
        JSONNode jsonNode = JSON.Parse(json);
        return createUserItem(jsonNode);
    }

    public static UserItems retrieveUserItems(JSONNode jsonNode)
    {
        return createUserItem(jsonNode);
    }

    /// <summary>
    /// Unlike the array parsers, this also reads user_id. It applies the same dictionary and fish
    /// rules to one item and returns the new UserItems.
    /// </summary>
    private static UserItems createUserItem(JSONNode jsonNode)
    {
        UserItems userItem = new UserItems();
        userItem.id = jsonNode["id"].AsInt;
        userItem.user_id = jsonNode["user_id"].Value;
        userItem.item_type = jsonNode["item_type"].AsInt;
        userItem.item_style = jsonNode["item_style"].Value;
        userItem.item_level = jsonNode["item_level"].AsInt;
        userItem.num = jsonNode["num"].AsInt;
        if (userItem.item_type != 5 && userItem.item_type != 6)
        {
            if (userItemsDic.ContainsKey(userItem.item_style))
            {
                userItemsDic[userItem.item_style] = userItem;
            }
            else
            {
                userItemsDic.Add(userItem.item_style, userItem);
                if(userItem.item_type==PropTypes.fish
                   && PlayerPrefs.GetInt("fishtujian"+userItem.item_style)==0)
                {
                    //增加新鱼到图鉴
                    //增加水族馆记录数量
                    PlayerPrefs.SetInt("tujian",PlayerPrefs.GetInt("tujian")+1);
                    PlayerPrefs.SetInt("fishtujian"+userItem.item_style, 1);
                    MainFacade.instance.SendNotification("tujian_click");
                }
            }

        }
        else
        {
            if (propsDic.ContainsKey(userItem.item_type))
            {
                propsDic[userItem.item_type] = userItem.num;
            }
            else
            {
                propsDic.Add(userItem.item_type, userItem.num);
            }
        }
        ((MainData)MainFacade.instance.RetrieveProxy(MainData.NAME)).persistence();
        return userItem;
    }

}
