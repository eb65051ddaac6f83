// Keeps the chosen bubble from colliding while the game is paused.
using UnityEngine;

public class PauseGo : MonoBehaviour
{
    public GameObject bubble;

    private bool paused;
    private bool colliderWasEnabled;

    void Update()
    {
        if (bubble == null || GameMain.isPause == paused)
        {
            return;
        }
        paused = GameMain.isPause;
        Collider c = bubble.GetComponent<Collider>();
        if (c == null)
        {
            return;
        }
        if (paused)
        {
            colliderWasEnabled = c.enabled;
            c.enabled = false;
        }
        else
        {
            c.enabled = colliderWasEnabled;
        }
    }
}
