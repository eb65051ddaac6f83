// Stand-in for FingerGestures' recognizer components (SwipeRecognizer, DragRecognizer): plain components the game turns on and off.
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
}

public class SwipeRecognizer : GestureRecognizerTS<SwipeGesture>
{
}

public class DragRecognizer : GestureRecognizerTS<DragGesture>
{
}
