// Stand-in for NGUI's UIScrollView: moves its content (own transform) while shifting the panel's clip offset.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	bool mRecorded;
	Vector3 mStartPos;
	Vector2 mStartOffset;

	void Awake() { Record(); }

	void Record()
	{
		if (mRecorded) return;
		mRecorded = true;
		mStartPos = transform.localPosition;
		UIPanel p = GetComponent<UIPanel>();
		mStartOffset = p != null ? p.clipOffset : Vector2.zero;
	}

	// Back to the position the view started at.
	public void ResetPosition()
	{
		Record();
		transform.localPosition = mStartPos;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = mStartOffset;
	}

	// Moves by a local-space amount.
	public void MoveRelative(Vector3 relative)
	{
		Record();
		transform.localPosition += relative;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
	}

	// Moves by a world-space amount.
	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}
}
