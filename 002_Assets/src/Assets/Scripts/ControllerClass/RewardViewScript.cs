/*
 * Fills a reward board from one DailyReward. It restarts the board's position tween and clears the
 * previous items. It then adds one RewardItem per comma-separated reward and lays them out with
 * GridPositionCtrl.
 */
using UnityEngine;

using com.almetor.core;
using com.almetor.game;
using com.almetor.game.util;
using com.almetor.game.http;

using LitJson;
using SimpleJSON;
public class RewardViewScript : MonoBehaviour
{
	public UILabel rewardDate;
	public GameObject rewardItemObj;
	public GameObject rewardGrid;
	public GameObject info;

	public void init(DailyReward dailyReward)
	{
		TweenPosition tp = GetComponent<TweenPosition>();
		tp.ResetToBeginning();
		tp.enabled = true;

		// Children are removed from the end; Destroy only takes effect after the current frame, so
		// the old children still exist during the rest of init.
		for(int i = rewardGrid.transform.childCount - 1; i >= 0; i--)
		{
			Destroy(rewardGrid.transform.GetChild(i).gameObject);
		}
		string[] styles = dailyReward.rewardStyle.Split(',');
		string[] rewardNum = dailyReward.rewardNum.Split(',');
		string[] typeIds = dailyReward.typeId.Split(',');
		if(rewardDate != null)
		{
			int day = int.Parse(dailyReward.reward_date.Substring(6));
			rewardDate.text = day.ToString();
		}

		// The three lists match by position: "3,5", "1,2" and "1,2" give two items, the first with
		// style 3, number 1 and type 1. A single entry uses the strings whole.
		if(styles.Length != 1)
		{
			for(int i = 0; i < styles.Length; i++)
			{
				GameObject go = NGUITools.AddChild(rewardGrid, rewardItemObj);
				RewardItem ri = go.GetComponent<RewardItem>();
				ri.Style = styles[i];
				ri.num.text = rewardNum[i];
				ri.typeId = int.Parse(typeIds[i]);

				go.SetActive(true);
			}
		}
		else
		{
			RewardItem ri = NGUITools.AddChild(rewardGrid, rewardItemObj).GetComponent<RewardItem>();
			ri.num.text = dailyReward.rewardNum;
			ri.Style = dailyReward.rewardStyle;
			ri.typeId = int.Parse(dailyReward.typeId);
			ri.gameObject.SetActive(true);
		}
		GridPositionCtrl gpc = rewardGrid.GetComponent<GridPositionCtrl>();
		Debug.Log("styles.Length - " + styles.Length);
		gpc.itemsCount = styles.Length;
		gpc.execute();
	}
}
