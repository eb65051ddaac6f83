/*
 * Scrolls a group of items down at the camera's target speed while the game runs, sends
 * "item_stage_change" once the group is low enough on screen, and destroys the group once it is
 * well below.
 */
using UnityEngine;

public class GroupMoves : MonoBehaviour {
	public float levelLength;
	public bool hasReward = false;
	public int groupNumber;
	public int itemCount;
	
	private Transform tran;
	
	[HideInInspector]
	public bool nextGroup = false;

	void Start () {
		tran = transform;
	}
	void Update() {
		if(!GameMain.isPause && GameMain.isStart)
		{
			tran.Translate(new Vector3(0, -(CameraData._targetCameraSpeed) * Time.deltaTime, 0));
		}
		
		float down = GameMain.currentCamera.WorldToScreenPoint(transform.position).y;
		// Example: with yPercent 1 and levelLength 300, the notification fires when the group's
		// screen Y drops under 400; nextGroup keeps it to a single send.
		if(!nextGroup && down < 700 * FitScreen.yPercent - levelLength){
			nextGroup = true;
            MainFacade.instance.SendNotification("item_stage_change", !GameData.isNewPlayer);
		}
		if(down < -levelLength - 500 * FitScreen.yPercent)
		{
			Destroy(gameObject);
		}
	}
}
