/*
 * Destroys the assigned parent object 0.7 seconds after this component wakes.
 */
using UnityEngine;

/**
 * 电海星电击特效限时删除
 * */
public class ElectricitySeaStar : MonoBehaviour{

	public GameObject parent;

	void Awake(){
		Destroy (parent , 0.7f);
	}
}
