/*
 * Plain data holder for breeding state, filled from JSON by
 * EncapsulateBreedFish.retrieveBreedFish.
 */
using UnityEngine;

public class BreedFish {
    public string user_id;
    public int rm_time;
    public int itemType;
    public string rs_style;
    public int start_time;
    public bool breeding ;
}
