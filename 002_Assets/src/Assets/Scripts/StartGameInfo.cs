/*
 * Fills the start panel: shows the through strength cost, reveals the button group after 0.5 s,
 * and enables quick play with a badge only when the level's stored evaluation is at least 3.
 * Otherwise it shows the sweep condition.
 */
using UnityEngine;

public class StartGameInfo : MonoBehaviour 
{
	public UISprite tujian;

	public UILabel levelNum;

	public GameObject btnTween;
	
	
	public UISprite sex;
	
	public UILabel name;
	
	public UILabel desc;
	
	public UISprite col;
	
	public GameObject questionMark;
	
	public RareStar rareStar;
	
	
	
	public UILabel strengthPoint;

	public GameObject badge;

	public UIButton quicklyGameBtn;

	public GameObject sweepCondtion;
	
	void Start()
	{
		Invoke("Appear", 0.5f);
		strengthPoint.text = GameData.through_str.ToString();

		GameLevels gameLevel = EncapsulateGameLevels.getValue(GameData.currentGameLevel);
		// A level with no stored result is treated like an evaluation below 3.
		if(gameLevel != null && gameLevel.level_evaluation >= 3)
		{
			quicklyGameBtn.isEnabled = true;
			badge.SetActive(true);
			sweepCondtion.SetActive(false);
		}
		else
		{
			quicklyGameBtn.isEnabled = false;
			sweepCondtion.SetActive(true);
		}
	}

	void Appear()
	{
		btnTween.SetActive(true);
	}



}
