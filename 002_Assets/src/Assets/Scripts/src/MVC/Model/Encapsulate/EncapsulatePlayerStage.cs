/*
 * Builds a new PlayerStage from a JSON node by copying its "stage" number and "update_time" text;
 * nothing shared is touched.
 */
using UnityEngine;
using SimpleJSON;

public class EncapsulatePlayerStage
{
    public EncapsulatePlayerStage()
    {
    }
    public static PlayerStage init(JSONNode jsonNode){
        PlayerStage playerStage = new PlayerStage();
        playerStage.stage = jsonNode["stage"].AsInt;
        playerStage.update_time = jsonNode["update_time"].Value;
        return playerStage;
    }
}
