// Stand-in for FingerGestures' gesture event data (Gesture, SwipeGesture, DragGesture, TapGesture): plain settable values.
using UnityEngine;

public class Gesture
{
	// Screen position of the gesture, in pixels.
	public Vector2 Position { get; set; }
}

public class SwipeGesture : Gesture
{
	// Total screen movement of the swipe.
	public Vector2 Move { get; set; }
}

public class DragGesture : Gesture
{
	// Screen movement since the previous drag event.
	public Vector2 DeltaMove { get; set; }
}

public class TapGesture : Gesture
{
}
