/*
 * Holds the level label and rarity stars for the not-yet-owned fish view.
 */
using UnityEngine;

public class UnGetFishInfo : MonoBehaviour {
 	public UILabel levelNum;
	public RareStar rareStar;
}
