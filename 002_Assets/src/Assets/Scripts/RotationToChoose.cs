/*
 * Spins this transform at 100 degrees per second in the direction given by the sign of angle minus
 * from. Once the z rotation modulo 45 rounds to 5 or less, it snaps to angle and removes itself.
 */
using UnityEngine;

public class RotationToChoose : MonoBehaviour {
	public Transform parentTran;
	public float from;//来自什么角度
	public float angle;//应该角度
	float currentAngle = 0;
	void Start () {
		parentTran = transform;
	}
	
	// Update is called once per frame
	void Update () {
		float value = (angle - from) * Time.deltaTime * 5;
		currentAngle += value;
		if (value < 0) {
			parentTran.Rotate (Vector3.forward * Time.deltaTime * -100);
		} else {
			parentTran.Rotate (Vector3.forward * Time.deltaTime * 100);
		}

		// An object that is already within 5 degrees past a multiple of 45 snaps on its first
		// frame.
		if (Mathf.Round (parentTran.eulerAngles.z % 45) <= 5 && Mathf.Round (parentTran.eulerAngles.z % 45) >= -5) {
			parentTran.eulerAngles = new Vector3 (0, 0, angle);
			Destroy (GetComponent<RotationToChoose> ());
		}
	}
}
