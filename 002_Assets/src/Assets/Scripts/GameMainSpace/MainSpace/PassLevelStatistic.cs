// Pass-level statistics panel: whether a fish was won and the reward view.
using UnityEngine;

public class PassLevelStatistic : MonoBehaviour {
	public bool isReward;
	public RewardCtrl rewardCtrl;
}
