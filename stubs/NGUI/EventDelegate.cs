// Stand-in for NGUI's EventDelegate: a callback or a target.methodName(parameters) call, stored in lists and executed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		object mValue;

		public Parameter() { }
		public Parameter(object val) { mValue = val; }

		public object value
		{
			get
			{
				if (mValue != null) return mValue;
				if (obj != null && !string.IsNullOrEmpty(this.field))
				{
					const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					FieldInfo fi = obj.GetType().GetField(this.field, flags);
					if (fi != null) return fi.GetValue(obj);
					PropertyInfo pi = obj.GetType().GetProperty(this.field, flags);
					if (pi != null) return pi.GetValue(obj, null);
				}
				return obj;
			}
			set { mValue = value; }
		}
	}

	MonoBehaviour mTarget;
	string mMethodName;
	Parameter[] mParameters;
	Callback mCallback;
	public bool oneShot = false;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mCallback = null; mParameters = null; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mCallback = null; mParameters = null; }
	}

	// Sized to the target method's parameter count, so callers can fill parameters[i].
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null)
			{
				MethodInfo mi = FindMethod();
				int n = mi != null ? mi.GetParameters().Length : 0;
				mParameters = new Parameter[n];
				for (int i = 0; i < n; ++i) mParameters[i] = new Parameter();
			}
			return mParameters;
		}
	}

	public void Set(Callback call)
	{
		mCallback = call;
		mParameters = null;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mMethodName = call != null ? call.Method.Name : null;
	}

	MethodInfo FindMethod()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (mi != null) return mi;
		}
		return null;
	}

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		MethodInfo mi = FindMethod();
		if (mi == null) return false;
		Parameter[] ps = parameters;
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; ++i) args[i] = ps[i] != null ? ps[i].value : null;
		mi.Invoke(mTarget, args);
		return true;
	}

	public override string ToString()
	{
		return mTarget != null ? mTarget.GetType() + "/" + mMethodName : mMethodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// Copy: handlers may change the list while it runs.
		EventDelegate[] copy = list.ToArray();
		foreach (EventDelegate del in copy)
		{
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback != null && d.mCallback.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot = false)
	{
		if (list == null || ev == null || list.Contains(ev)) return;
		ev.oneShot = oneShot || ev.oneShot;
		list.Add(ev);
	}
}
