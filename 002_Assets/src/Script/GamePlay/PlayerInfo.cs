/*
 * Holds the parts of one cloned leaderboard row, which RankListScript.toRank fills.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {
	public GameObject rank;
	public UILabel scores;
	public UILabel playerName;
	public UISprite crown;
	public GameObject line;
}
