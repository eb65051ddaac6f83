/*
 * IsLock is write-only: setting it true shows the button, false hides it.
 */
using UnityEngine;
using SimpleJSON;

public class BubbleIsLock : MonoBehaviour {
    public GameObject button;
    private bool isLock = true;

    public bool IsLock {
        set {
            button.SetActive(value);
        }
    }
}
