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
            distanceEffect.GetComponent<UILabel>().text = 10000.ToString();
            MainFacade.instance.SendNotification("score_add", 10000);
            distanceEffect.SetActive(true);  
            MainFacade.instance.SendNotification("rainbow_reward");
            Invoke("cancelShow", 3f);
        }
    }

    private void cancelShow() {
        distanceEffect.SetActive(false);
    }
}
