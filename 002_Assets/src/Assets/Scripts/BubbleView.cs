/*
 * Moves the player bubble by finger drag and registers it for notices. Awake resets the buff to
 * normal, adds game_over_level to the list that noticeList returns and creates a MediatorCreate
 * for this panel; receiveNotice then tweens the bubble up out of view when that notice arrives
 * without a body. OnDrag converts finger movement to stage units, clamps the position between the
 * outer channels horizontally and ±570 vertically, and drives the new-player step that needs a
 * sideways drag.
 */
using UnityEngine;
using System.Collections;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class BubbleView : MonoBehaviour,IPanel
{
	/// <summary>
	/// 玩家控制的泡泡，包括立绘和泡泡以及泡泡里吃过的东西 都在此脚本
	/// </summary>
		GameObject bubble;
		public BubbleAnimation _shake;
    public static int currentChannel = 2;
    public static int lastChennel = -1;
    public Transform followItem;
    TweenPosition tweenFollow;
    bool isChange;
    int diffValue;
    int moveIndex;
    float newPlayerMove;
    bool isMove = true;

    void Awake()
    {
        tweenFollow = followItem.GetComponent<TweenPosition>();
        sWidth = Screen.width / 10f;
        BuffData.currentBuff = "normal";
        bubble = transform.GetChild(0).gameObject;
        list.Add("game_over_level");
        new MediatorCreate(this);
    }
	void OnSwipe (SwipeGesture gesture)
	{
			if (!GameMain.isStart || !GameMain.isFinger)
				return;
    }
    
    private void dalayMove()
    {
        isMove = true;
    }

		void OnTap (TapGesture gesture)
		{
		}

    float sWidth;

    bool stepOneEnd = true;
    void OnDrag(DragGesture gesture)
    {
        if (!GameMain.isStart || !GameMain.isFinger)
            return;

        Vector2 deltaPos = new Vector2(gesture.DeltaMove.x, gesture.DeltaMove.y);
        // Both axes scale by STANDARD_HEIGHT over screen height, so a 10-pixel drag on a screen
        // twice the standard height moves 5 units.
        transform.localPosition += new Vector3(deltaPos.x * ((float)StageConstant.STANDARD_HEIGHT / Screen.height), deltaPos.y * ((float)StageConstant.STANDARD_HEIGHT / Screen.height), 0);
        if (transform.localPosition.x <= ViewConstants.CHENNEL[0])
        {
            transform.localPosition = new Vector3(ViewConstants.CHENNEL[0], transform.localPosition.y, 0);
        }
        else if (transform.localPosition.x >= ViewConstants.CHENNEL[4])
        {
            transform.localPosition = new Vector3(ViewConstants.CHENNEL[4], transform.localPosition.y, 0);
        }
        if (transform.localPosition.y <= -570)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -570, 0);
        }
        else if (transform.localPosition.y >= 570)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 570, 0);
        }
        if (GameData.isNewPlayer)
        {
            // While stepOneEnd is false, a net sideways drag beyond 100 standard-width units
            // either way sends new_player_step 1 and ends the tally.
            if (stepOneEnd == false)
            {
                newPlayerMove += deltaPos.x * ((float)StageConstant.STANDARD_WIDTH / Screen.width);
                if (newPlayerMove < -100 || newPlayerMove > 100)
                {
                    stepOneEnd = true;
                    MainFacade.instance.SendNotification("new_player_step", 1);
                }
            }
        }
    }
    /// <summary>
    /// Steps currentChannel one channel every 0.05 s, springing to each channel's x, until it
    /// equals moveIndex; the sign of diffValue picks the direction.
    /// </summary>
    void moveBubble()
    {
        if (diffValue < 0)
        {
            currentChannel--;
            SpringPosition.Begin(gameObject, new Vector3(ViewConstants.CHENNEL[currentChannel], transform.localPosition.y, 0), 15f);
        }
        else
        {
            currentChannel++;
             SpringPosition.Begin(gameObject, new Vector3(ViewConstants.CHENNEL[currentChannel], transform.localPosition.y, 0), 15f);
        }
        if (currentChannel != moveIndex)
            Invoke("moveBubble", 0.05f);
    }

    void followBack()
    {
        tweenFollow.from = followItem.localPosition;
        tweenFollow.enabled = true;
        tweenFollow.ResetToBeginning();
    }

    void toNormal()
    {
        BuffData.currentBuff = "normal";
        BuffData.refreshBuff();
    }
    bool tapEnable = true;
    IList<string> list = new List<string>();
		// Update is called once per frame
		void Update ()
		{
    }


		/// <summary>
		/// 子系统消息
		/// 游戏结束隐藏此界面
		/// </summary>
		public void receiveNotice (INotification notification)
		{
				switch (notification.Name) {
				// Only a body-less game_over_level moves the bubble, tweening it to y 2000 over
				// two seconds.
				case "game_over_level":
						if (notification.Body == null)
								TweenPosition.Begin (gameObject, 2, new Vector3 (transform.localPosition.x, 2000, 0));
						break;
				}
		}

		/// <summary>
		/// 监听通知
		/// </summary>
		/// <returns>The notice.</returns>
		public IList<string> noticeList ()
		{

				return list;
		}

		void fingerReturn ()
		{
				GameMain.isFinger = true;
		}
}
