/*
 * UI references for one fish-code entry, filled by FishCodePanelScript.
 */
using UnityEngine;

public class FishInfo : MonoBehaviour
{
	public UILabel fish_code;
	public UILabel name;
	public UILabel fishId;
	public UISprite fish_face;
	public UISprite fish_sex;
	public GameObject[] stars;
	public Transform star_move;
}
