/*
 * Ends the game when a collider named Near enters: shows face 4 and sends game_over with
 * BubbleCtrl's statistics.
 */
using UnityEngine;

public class FollowItem : MonoBehaviour
{

    public BubbleCtrl bubble;

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Equals("Near"))
        {
            bubble.faceScript.changeFace(4);
            MainFacade.instance.SendNotification("game_over", bubble.gameOver());
        }
    }
}
