// Stand-in for NGUI's UISpriteAnimation: cycles the UISprite's spriteName through the frames at framesPerSecond.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public bool loop = true;
	// Sprite names of the frames (the real one reads them from the atlas by namePrefix).
	public List<string> frames = new List<string>();

	UISprite mSprite;
	float mDelta = 0f;
	int mIndex = 0;
	bool mActive = true;

	void Update()
	{
		if (!mActive || frames.Count < 2 || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= frames.Count)
			{
				if (loop) mIndex = 0;
				else { mIndex = frames.Count - 1; mActive = false; break; }
			}
		}
		Apply();
	}

	void Apply()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		if (mSprite != null && mIndex < frames.Count) mSprite.spriteName = frames[mIndex];
	}

	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		Apply();
	}
}
