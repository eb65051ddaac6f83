/*
 * Runs the new-player tutorial from new_player_step notices received through the MediatorCreate
 * set up in Awake. Each notice hides every child of items, stores the step, stops the camera,
 * shows text[step] and updates the progress label. teachStep hides that text, restores the camera
 * speed and shows the finger after 0.2 s; at step 1 it also schedules winBlock, which posts step 3
 * after 5 s unless another step notice cancels it first. startGame ends the tutorial in
 * PlayerPrefs and GameData and asks for level selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class NewplayerTeach : MonoBehaviour,IPanel {
	public GameObject[] text;
	public Transform items;
	/// <summary>
	/// Static, so the step is shared by every instance and outlives this panel.
	/// </summary>
	public static int step = 0;
	int stepLabel = 0;
	public UILabel progress;
	List<string> list = new List<string>();
	void Awake()
	{
		list.Add("new_player_step");
		MediatorCreate mediator = new MediatorCreate (this);//聚集控制器
	}

	void startGame()
	{
		GameMain.fg.SetActive (true);
		PlayerPrefs.SetInt("isNewPlayer",1);
		GameData.isNewPlayer = false;
		GameMain.isUseReturnBtn = true;
		UILayer.removePanel ("GamePlay");
		MainFacade.instance.SendNotification("choose_level");
	}
	void teachStep()
	{
		Invoke("invokeFinger", 0.2f);
		text[step].SetActive(false);
		MainFacade.instance.SendNotification("item_stage_change", true);
		CameraData._targetCameraSpeed = CameraData.normalTargetSpeed;
		CameraData.speed = CameraData.normalSpeed;
		if (step == 1) {
			Invoke("winBlock",5);
		}
	}
	void invokeFinger()
	{
		GameMain.fg.SetActive (true);
	}
	void winBlock()
	{
			stepLabel++;
			MainFacade.instance.SendNotification("new_player_step",3);
	}
	public void receiveNotice(INotification notification)
	{
		switch (notification.Name) {
		case "new_player_step":
			// Step 4 is final: any later step notice is ignored.
			if(step == 4)return;
			CancelInvoke("winBlock");
			for(int n=0;n<items.childCount;n++)
			{
				items.GetChild(n).gameObject.SetActive(false);
			}
			step = (int)notification.Body;
			// The level is one below the step, floored at 0: step 3 gives level 2, and step 0
			// gives 0.
			GameData.level = step - 1 < 0?0:step - 1;
			if(step != 0)
			{
				GameMain.fg.SetActive (false);
			}
			if(step == 1)
			{
				text[0].SetActive(false);
			}
			CameraData._targetCameraSpeed = 0;
			CameraData.speed = 0;
			text[step].SetActive(true);
			if(step == 4)
			{
				stepLabel = 2;
			}
			else if(step == 3)
			{
				stepLabel = 1;
			}
			progress.text = stepLabel.ToString();
			break;

		}
	}
	public IList<string> noticeList()
	{
		return list;
	}
}
