// Turntable spinner: while enabled, turns its object at least deltaMove degrees and slows to a stop at Z angle toMove, then disables itself and calls deleStop.
using UnityEngine;

public class RoundTable : MonoBehaviour {
	public float deltaMove;
	public float toMove;
	public float startSpeed = 1440f;// 初始角速度(度/秒)
	public System.Action deleStop;

	private float startZ;
	private float distance;
	private float moved;
	private float speed;

	void OnEnable() {
		startZ = transform.localRotation.eulerAngles.z;
		float rest = (toMove - startZ) % 360f;
		if (rest < 0) {
			rest += 360f;
		}
		distance = deltaMove + rest;
		moved = 0;
		speed = startSpeed;
	}

	void Update() {
		if (deltaMove <= 0) {// 没有转动请求
			enabled = false;
			return;
		}
		// 匀减速，刚好停在目标角度
		float step = speed * Time.deltaTime;
		if (distance > 0) {
			speed -= startSpeed * startSpeed / (2f * distance) * Time.deltaTime;
		}
		moved += step;
		if (speed <= 0 || moved >= distance) {
			transform.localRotation = Quaternion.Euler(0, 0, toMove);
			enabled = false;
			if (deleStop != null) {
				deleStop();
			}
			return;
		}
		transform.localRotation = Quaternion.Euler(0, 0, startZ + moved);
	}
}
