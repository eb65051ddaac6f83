/*
 * Holds the sprites, labels and objects that GetFishPanelScript shows for each reward type.
 */
using UnityEngine;

public class GetReward : MonoBehaviour
{
	public UISprite fishSprite;
	public UISprite rubbishSprite;
	public UISprite col;
	public UILabel title;
	public GameObject goldLight;
	public GameObject diamondSprite;
	public GameObject shellSprite;
	public UILabel num;
}
