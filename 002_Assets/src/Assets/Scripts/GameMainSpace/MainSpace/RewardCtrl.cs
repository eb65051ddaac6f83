// Reward view of the pass-level panel: the won fish (sprite, name, sex, level) or rubbish, the "new" mark and the all-clear mark.
using UnityEngine;

public class RewardCtrl : MonoBehaviour {
	public GameObject allClear;
	public GameObject isNew;
	public UISprite rewardSprite;
	public UILabel fishName;
	public UISprite sex;
	public GameObject rewardFishObj;
	public UISprite rewardLaji;
	public int itemLevel;
}
