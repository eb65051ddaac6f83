/*
 * Holds the two face objects that BubbleCtrl.doubleHpLow swaps in as the normal and happy faces.
 */
using UnityEngine;

public class DoubleHp : MonoBehaviour {

		public GameObject normal;
		public GameObject happy;

}
