/*
 * Holds the parts of one rank row filled by RankChangeScript: crown sprite, number sprite, number
 * label, name and score.
 */
using UnityEngine;

public class RankPlayer : MonoBehaviour {
	public UISprite crown;
	public UISprite rank1;
	public UILabel rank2;
	public UILabel name;
	public UILabel scores;
}
