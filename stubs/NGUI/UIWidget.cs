// Stand-in for NGUI's UIWidget: color/alpha, depth, size and anchoring of a UI element.
using UnityEngine;

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth = 0;
	public int width = 100;
	public int height = 100;
	public Transform anchorTarget;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// Anchors the widget to the target: centred on it, taking its size when it is a widget too.
	public void SetAnchor(GameObject go)
	{
		anchorTarget = go != null ? go.transform : null;
		if (anchorTarget == null) return;
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null && w != this) { width = w.width; height = w.height; }
		transform.position = anchorTarget.position;
	}

	// Snaps the local position to whole pixels (sprite pixel sizes are not known without atlases).
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}
