// Stand-in for FingerGestures' recognizer components (SwipeRecognizer, DragRecognizer): when enabled, Raise sends OnSwipe/OnDrag to the object.
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
	public abstract string EventMessageName { get; }

	// Delivers a recognized gesture (made by the host/test): sends the message to this object.
	public bool Raise(T gesture)
	{
		if (!enabled || !gameObject.activeInHierarchy) return false;
		gameObject.SendMessage(EventMessageName, gesture, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

public class SwipeRecognizer : GestureRecognizerTS<SwipeGesture>
{
	public override string EventMessageName { get { return "OnSwipe"; } }
}

public class DragRecognizer : GestureRecognizerTS<DragGesture>
{
	public override string EventMessageName { get { return "OnDrag"; } }
}
