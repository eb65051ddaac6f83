// Moves its object back and forth along the line start -> end at speedInPixel pixels per second: each frame by its own change
// of local position, on top of other moves of the same object (a group's scroll).
using UnityEngine;

public class LineMove : MonoBehaviour {

	public Vector2 start;
	public Vector2 end;
	public float speedInPixel;

	private float moved;// 从start沿线走过的距离
	private Vector2 last;// 上一帧离start的位移

	void Update () {
		if(GameMain.isPause)
		{
			return;
		}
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
		Vector2 at = (end - start) * (t / length);
		transform.localPosition += (Vector3)(at - last);
		last = at;
	}
}
