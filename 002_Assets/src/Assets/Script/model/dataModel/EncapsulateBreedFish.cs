/*
 * Copies each field of the breedFish object found under the given node into a new BreedFish. The
 * caller passes the enclosing response node, not the breedFish object itself.
 */
using UnityEngine;
using SimpleJSON;

public class EncapsulateBreedFish {
    public static BreedFish retrieveBreedFish(JSONNode jsonNode)
    {
        JSONNode returnJson = jsonNode["breedFish"];
        BreedFish breedFish=new BreedFish();
        breedFish.user_id=returnJson["user_id"].Value;
        breedFish.itemType=returnJson["itemType"].AsInt;
        breedFish.rs_style=returnJson["rs_style"].Value;
        breedFish.start_time=returnJson["start_time"].AsInt;
        breedFish.rm_time=returnJson["rm_time"].AsInt;
        breedFish.breeding = returnJson["breeding"].AsBool;
        return breedFish;
    }
}
