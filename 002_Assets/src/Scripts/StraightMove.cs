// Moves its object along direction at speedInPixel pixels per second (local position).
using UnityEngine;

public class StraightMove : MonoBehaviour {

	public Vector2 direction;
	public float speedInPixel;

	void Update () {
		if(GameMain.isPause)
		{
			return;
		}
		float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
		if(length <= 0)
		{
			return;
		}
		float step = speedInPixel * Time.deltaTime / length;
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(pos.x + direction.x * step, pos.y + direction.y * step, pos.z);
	}
}
