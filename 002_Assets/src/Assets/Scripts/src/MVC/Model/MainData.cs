/*
 * PureMVC proxy registered under NAME that holds the current user, level and stage data. It saves
 * all of this to PlayerPrefs as LitJson text.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using LitJson;

public class MainData : Proxy
{
    #region Constructors

    public const string NAME = "gamedata_proxy";

    public MainData() : base()
    {
        m_proxyName = NAME;
        // The proxy is its own data object, so RetrieveProxy(NAME) cast to MainData gives these
        // fields directly.
        m_data = this;
    }

    #endregion

    #region Properties

    public User user;
    public Dictionary<string, GameLevels> gameLevelsDic = new Dictionary<string, GameLevels>();
    public PlayerStage PlayerStage;


    public Dictionary<string, UserItems> userItemsDic = new Dictionary<string, UserItems>();
    #endregion

    #region Saving

    /// <summary>
    /// Rewrites all four keys on every call. The encapsulator classes call it after each parse.
    /// </summary>
    public void persistence()
    {
        PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
        PlayerPrefs.SetString("playerStage", JsonMapper.ToJson(PlayerStage));
        PlayerPrefs.SetString("gameLevels", JsonMapper.ToJson(gameLevelsDic));

        //save UserItems
        PlayerPrefs.SetString("userItems", JsonMapper.ToJson(userItemsDic));
    }

    #endregion
}
