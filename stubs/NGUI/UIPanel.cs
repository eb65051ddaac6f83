// Stand-in for NGUI's UIPanel: groups widgets; alpha, depth and clipping settings.
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth = 0;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector2 clipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
