/*
 * When a collider whose name starts with "Bubble" enters, this script restores its BubbleCtrl
 * health and shows rainBowRewardScore on distanceEffect. It also sends "score_add" with that score
 * and "rainbow_reward", then hides the label three seconds later.
 */
using UnityEngine;

public class RainbowCross : MonoBehaviour {

    public GameObject distanceEffect;
 
    public UILabel distanceRainbow;
    public GameObject bubble;

    void OnTriggerEnter(Collider other)
    {
        if (other.name.StartsWith("Bubble"))
        {
            other.GetComponentInChildren<BubbleCtrl>().restoreHealth();
            distanceEffect.GetComponent<UILabel>().text = GameData.rainBowRewardScore.ToString();
            MainFacade.instance.SendNotification("score_add", GameData.rainBowRewardScore);
            distanceEffect.SetActive(true);  
            MainFacade.instance.SendNotification("rainbow_reward");
            Invoke("cancelShow", 3f);
        }
    }

    private void cancelShow() {
        distanceEffect.SetActive(false);
    }
}
