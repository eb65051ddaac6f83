/*
 * PureMVC proxy under SCOREDATA_PROXY that stores best score, distance and combo values, overall
 * and weekly. Plain get/set properties expose them without any checks.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/**
 * 
 * 用于记录分数的类
 */
public class ScoreData : Proxy
{
    public const string SCOREDATA_PROXY = "scoredata_proxy";
    int highScore;
    int highScoreWeek;
    int highDistance, highDistanceWeek;
    int highCombo;
    /// <summary>
    /// Stays null until EatedFish is assigned, so readers must allow for null.
    /// </summary>
    Dictionary<string,int>eatedFish;


    public ScoreData() :base(){
        m_data = this;
        m_proxyName = SCOREDATA_PROXY;
    }

    public int HighScore{
        get{ return highScore;}
        set{ highScore = value;}
    }

    public int HighScoreWeek{
        get{ return highScoreWeek;}
        set{ highScoreWeek = value;}
    }

    public int HighDistance{
        get{ return highDistance;}
        set{ highDistance = value;}
    }

    public int HighDistanceWeek{
        get{ return highDistanceWeek;}
        set{ highDistanceWeek = value;}
    }

    public int HighCombo{
        get{ return highCombo;}
        set{ highCombo = value;}
    }

    public Dictionary<string,int> EatedFish{
        get{ return eatedFish;}
        set{ eatedFish = value;}
    }


}
