// Moves its object back and forth along the line start -> end at speedInPixel pixels per second (local position).
using UnityEngine;

public class LineMove : MonoBehaviour {

	public Vector2 start;
	public Vector2 end;
	public float speedInPixel;

	private float moved;// 从start沿线走过的距离

	void Update () {
		if(GameMain.isPause)
		{
			return;
		}
		float dx = end.x - start.x;
		float dy = end.y - start.y;
		float length = (end - start).magnitude;
		if(length <= 0)
		{
			return;
		}
		moved += speedInPixel * Time.deltaTime;
		// 到端点后折返
		float period = length * 2;
		float t = moved % period;
		if(t < 0)
		{
			t += period;
		}
		if(t > length)
		{
			t = period - t;
		}
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(start.x + dx * t / length, start.y + dy * t / length, pos.z);
	}
}
