/*
 * Holds one level slot's child objects. initItem shows the fish and stars and hides noFish.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour {
	public GameObject fish;
	public GameObject noFish;
	public GameObject stars;
	public UILabel levelNo;
	public GameObject levelBtn;
	public GameObject lockObj;
	
	public void initItem() {
		fish.SetActive(true);
		noFish.SetActive(false);
		stars.SetActive(true);
	}
}
