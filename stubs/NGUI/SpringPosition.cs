// Stand-in for NGUI's SpringPosition: springs transform.localPosition towards target, then stops and calls onFinished.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPosition current;
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool ignoreTimeScale = false;
	public OnFinished onFinished;

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Vector3 pos = transform.localPosition;
		// Exponential approach: the remaining distance shrinks by exp(-strength * dt).
		float k = 1f - Mathf.Exp(-strength * delta);
		pos = pos + (target - pos) * k;
		if ((target - pos).sqrMagnitude < 0.0001f)
		{
			transform.localPosition = target;
			enabled = false;
			current = this;
			if (onFinished != null) onFinished();
			current = null;
		}
		else transform.localPosition = pos;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
