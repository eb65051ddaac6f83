/*
 * Holds the labels for the player's own leaderboard row, which RankListScript.mineList fills.
 */
using UnityEngine;

public class MineInfo : MonoBehaviour {
	public UILabel name;
	public UILabel score;
	public UILabel rank;
}
