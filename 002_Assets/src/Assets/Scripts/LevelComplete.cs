/*
 * Shows the all-clear or goal sprite at the finish. When a BubbleFace collider enters, it stops
 * that bubble's wink, disables the collider and posts game_over_level.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public UISprite completeSprite;
	Collider enterCollider;
	void Start () {
		if (GameData.isAllClear) 
		{
			completeSprite.spriteName = "allclear";
		}
		else
		{
			completeSprite.spriteName = "goal";
		}
		completeSprite.MakePixelPerfect();
	}
	void OnTriggerEnter(Collider other)
	{
		// enterCollider stops the same collider from triggering twice in a row.
		if (other.GetComponent<BubbleFace>() != null && enterCollider != other) 
		{
			enterCollider = other;
			other.GetComponent<BubbleFace>().cancelWink();
			other.enabled = false;
			MainFacade.instance.SendNotification("game_over_level");
		}
	}
}
