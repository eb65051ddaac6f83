/*
 * Holds the tab objects, grid and item templates, and row backgrounds that TujianPanelScript
 * clones and fills.
 */
using UnityEngine;
using LitJson;

public class TujianManage : MonoBehaviour {
	public GameObject rubbish;
	public GameObject fish;
	
	public GameObject tujianGrid;
	public GameObject tujianPerfectGrid;
	public GameObject rubbishGrid;
	public GameObject tujianItem;
	public GameObject rubbishItem;
	public GameObject[] perfectBgs;
}
