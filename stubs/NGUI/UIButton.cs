// Stand-in for NGUI's UIButton: clickable button; isEnabled switches its collider; onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	GameObject mTweenTarget;
	bool mEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public GameObject tweenTarget
	{
		get { return mTweenTarget != null ? mTweenTarget : gameObject; }
		set { mTweenTarget = value; }
	}

	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = GetComponent<Collider>();
			return c != null ? c.enabled : mEnabled;
		}
		set
		{
			mEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
		}
	}

	// Sent by whoever clicks the object (SendMessage("OnClick")).
	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
