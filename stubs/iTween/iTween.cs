// Stand-in for iTween: MoveTo/MoveBy/RotateBy tweens run by an iTween component on the target, with pause/resume/stop and oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	enum Kind { MoveTo, MoveBy, RotateBy }

	static readonly List<iTween> tweens = new List<iTween>();

	Kind kind;
	Hashtable args;
	bool isLocal;
	bool isPaused;
	bool isRunning;
	float time = 1f;
	float delayLeft;
	float percentage;
	float direction = 1f;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;
	Vector3 start, end;     // MoveTo: absolute positions
	Vector3 amount;         // MoveBy/RotateBy: total change
	Vector3 applied;        // MoveBy/RotateBy: change applied so far

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }

	static void Launch(GameObject target, Hashtable raw, Kind kind)
	{
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in raw) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		if (kind == Kind.MoveTo)
			foreach (iTween old in target.GetComponents<iTween>())
				if (old.kind == Kind.MoveTo) old.Remove();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = a;
		t.isLocal = a.Contains("islocal") && (bool)a["islocal"];
		t.delayLeft = a.Contains("delay") ? ToFloat(a["delay"]) : 0f;
		if (a.Contains("easetype"))
		{
			object v = a["easetype"];
			t.easeType = v is EaseType ? (EaseType)v : (EaseType)Enum.Parse(typeof(EaseType), v.ToString(), true);
		}
		if (a.Contains("looptype"))
		{
			object v = a["looptype"];
			t.loopType = v is LoopType ? (LoopType)v : (LoopType)Enum.Parse(typeof(LoopType), v.ToString(), true);
		}
		tweens.Add(t);
	}

	static float ToFloat(object o) { return Convert.ToSingle(o); }

	Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	// Reads start/end values when the tween actually starts (after its delay).
	void Setup()
	{
		isRunning = true;
		Vector3 axes = Vector3.zero;
		if (kind == Kind.MoveTo)
		{
			start = end = Position;
			if (args.Contains("position"))
			{
				object p = args["position"];
				end = p is Transform ? (isLocal ? ((Transform)p).localPosition : ((Transform)p).position) : (Vector3)p;
			}
			if (args.Contains("x")) end.x = ToFloat(args["x"]);
			if (args.Contains("y")) end.y = ToFloat(args["y"]);
			if (args.Contains("z")) end.z = ToFloat(args["z"]);
		}
		else
		{
			amount = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
			if (args.Contains("x")) amount.x = ToFloat(args["x"]);
			if (args.Contains("y")) amount.y = ToFloat(args["y"]);
			if (args.Contains("z")) amount.z = ToFloat(args["z"]);
			if (kind == Kind.RotateBy) amount *= 360f;
		}
		if (args.Contains("time")) time = ToFloat(args["time"]);
		if (args.Contains("speed"))
		{
			float distance = kind == Kind.MoveTo ? (end - start).magnitude : amount.magnitude;
			time = distance / ToFloat(args["speed"]);
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			default: return t;
		}
	}

	void Apply()
	{
		float e = Ease(percentage);
		if (kind == Kind.MoveTo) { Position = start + (end - start) * e; return; }
		Vector3 now = amount * e;
		Vector3 diff = now - applied;
		applied = now;
		if (kind == Kind.MoveBy) transform.Translate(diff, Space.Self);
		else transform.Rotate(diff, Space.Self);
	}

	void Update()
	{
		if (isPaused) return;
		float delta = Time.deltaTime;
		if (!isRunning)
		{
			delayLeft -= delta;
			if (delayLeft > 0f) return;
			delta = -delayLeft;
			Setup();
		}
		percentage += direction * (time > 0f ? delta / time : 1f);
		if (loopType == LoopType.loop && percentage >= 1f) percentage -= Mathf.Floor(percentage);
		else if (loopType == LoopType.pingPong && (percentage >= 1f || percentage <= 0f))
		{
			percentage = percentage >= 1f ? 2f - percentage : -percentage;
			direction = -direction;
		}
		else if (loopType == LoopType.none && percentage >= 1f)
		{
			percentage = 1f;
			Apply();
			Complete();
			return;
		}
		Apply();
	}

	void Complete()
	{
		Remove();
		if (!args.Contains("oncomplete")) return;
		GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		string method = args["oncomplete"].ToString();
		if (args.Contains("oncompleteparams"))
			receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	void Remove()
	{
		tweens.Remove(this);
		enabled = false;
		Destroy(this);
	}

	void OnDestroy() { tweens.Remove(this); }

	static iTween[] Live() { tweens.RemoveAll(t => t == null); return tweens.ToArray(); }

	public static void Pause() { foreach (iTween t in Live()) t.isPaused = true; }
	public static void Resume() { foreach (iTween t in Live()) t.isPaused = false; }
}
