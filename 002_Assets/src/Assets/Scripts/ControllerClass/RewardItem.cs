/*
 * Shows one reward icon: Awake picks the sprite at the index typeId holds in typeIds and names it
 * from Style.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardItem : MonoBehaviour {

	[HideInInspector]
	public string Style;
	public UILabel num;

	public int typeId;
	public int[] typeIds;
	public UISprite[] rewardSprites;

	public Dictionary<int, int> typeToIndex = new Dictionary<int, int>();

	void Awake()
	{
		for(int i = 0; i < typeIds.Length; i++)
		{
			typeToIndex.Add(typeIds[i], i);
		}
		// Style and typeId are read here, so callers must set them before the object first becomes
		// active; a typeId missing from typeIds throws.
		UISprite currentUISprite = rewardSprites[typeToIndex[typeId]];
		bool needMakeSprite = true;
		// Type 1 maps an allTujian index to a fish style; type 2 adds the "laji_" prefix and keeps
		// the sprite's size.
		if(typeId == 1)
		{
			Style = LevelArrayJson.allTujian[int.Parse(Style)].style;
		}
		else if(typeId == 2)
		{
			Style = "laji_"+Style;
			needMakeSprite = false;
		}
		currentUISprite.spriteName = Style;
		if(needMakeSprite)
		{
			currentUISprite.MakePixelPerfect();
		}
		currentUISprite.gameObject.SetActive(true);

	}
}
