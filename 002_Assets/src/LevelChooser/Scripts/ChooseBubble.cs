/*
 * Shows a rotating ring of bubbles for the player to pick one, unlock one with diamonds, or start
 * with one. Awake rearranges and activates the bubbles the user owns. Drag turns the ring and
 * swipe snaps it to a 45-degree step. Each pick hides the info panel and refills it 0.5 s later
 * from the price and label tables indexed by currentBubble. chooseBubble saves the pick, sets
 * global buff flags from the bubble's skill, and sends "choose_bubble".
 */
using UnityEngine;
using SimpleJSON;

public class ChooseBubble : MonoBehaviour {

	public GameObject[] bubbles;
	public UILabel bubbleTitle;
	public UILabel bubbleInfo;
	public UILabel bubblePrice;
	public TweenPosition infoPanel;
	public GameObject currentBubbleObj;
	public UIButton goButton;
	
	/// <summary>
	/// Indexed by bubble slot. With nine entries, currentBubble must stay in 0..8 for showInfoPanel
	/// and unLock.
	/// </summary>
	private readonly int[] bubblesPrice = {100,100,100,100,0,100,100,100,100};
	private string[] isLockBubble;
	public int lastBubble = 4;
	public int currentBubble = 2;
	private int normalBubble = 4;
	
	private float rotationValue;
	public Transform bubbleRound;
	
	private User user;
	
	public Collider collider1;
	public Collider collider2;
	
	public BoxCollider[] roundCtrlCollider;
	
	void Awake(){
		// PlayerPrefs.GetInt returns 0 for an unset key, so no save and a saved slot 0 both skip
		// the swap. Any other saved slot except 4 swaps the parent positions of slots 4 and 2.
		int lastBubble = PlayerPrefs.GetInt("playBubble");
		if(lastBubble != 0 && lastBubble != normalBubble){
			Vector3 v = bubbles[normalBubble].transform.parent.localPosition;
			bubbles[normalBubble].transform.parent.localPosition = bubbles[2].transform.parent.localPosition;
			bubbles[2].transform.parent.localPosition = v;
		}
		
		user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
		
		// Read as comma-separated slot indexes. Each must parse and fall within bubbles, otherwise
		// Parse or the indexer throws.
		string[] strs = user.bubbles.Split(',');
		for(int i = 0; i < strs.Length; i ++){
			bubbles[int.Parse(strs[i])].transform.parent.gameObject.SetActive(true);
		}
		
		Physics.IgnoreCollision(collider1,collider2);
		// Must follow activation, because collisions with the ring colliders are turned off only
		// for bubbles whose parent is active.
		foreach(BoxCollider boxColl in roundCtrlCollider){
			foreach(GameObject bubbleBg in bubbles){
				if(bubbleBg.transform.parent.gameObject.activeSelf){
					Physics.IgnoreCollision(boxColl,bubbleBg.GetComponent<BoxCollider>());
				}
			}
		}
		
		currentBubbleObj = bubbles[currentBubble];
	}
	
	void Start () {
		Invoke("chooseBubbleStart",1f);
		Invoke("startShowInfoPanel",1.8f);
		
	}
	/// <summary>
	/// Stays false until the 1.8 s Invoke fires, so choose() before then hides the panel without
	/// scheduling it back.
	/// </summary>
	private bool outEnd = false;
	void startShowInfoPanel(){
		outEnd = true;
		showInfoPanel();
	}
	void chooseBubbleStart(){
		GetComponent<TweenPosition>().enabled = true;
	}
	
	private void OnDrag(DragGesture gesture){
		rotationValue = -gesture.DeltaMove.x/15f;
		bubbleRound.Rotate(new Vector3(0,0,rotationValue));
	}

	private void OnSwipe(SwipeGesture gesture) {
		CancelInvoke("showInfoPanel");
		float x = bubbleRound.eulerAngles.z;
		// Offset to the nearest multiple of 45: at 100 degrees the remainder 10 gives -10 (target
		// 90), and at 130 the remainder 40 gives +5 (target 135).
		x = x % 45f <= 22.5f ? -x%45f : 45 - x % 45f ;
		RotationToChoose rtc = null;
		if(bubbleRound.gameObject.GetComponent<RotationToChoose>() == null){
			rtc = bubbleRound.gameObject.AddComponent<RotationToChoose>();
		}else{
			rtc = bubbleRound.gameObject.GetComponent<RotationToChoose>();
		}
		rtc.angle = bubbleRound.eulerAngles.z + x;
		rtc.from = bubbleRound.eulerAngles.z;
		bubbles[currentBubble].transform.parent.GetComponent<BubbleAnimation>().setShakeIntensely();
		goButton.isEnabled = true;
		
		infoPanel.GetComponent<BubbleIsLock>().IsLock = false;
		infoPanel.gameObject.SetActive(false);
		Invoke("showInfoPanel",0.5f);
	}


	
	public void choose(){
		CancelInvoke("showInfoPanel");
		if(currentBubble > -1){
			bubbles[currentBubble].transform.parent.GetComponent<BubbleAnimation>().setShakeIntensely();
			infoPanel.GetComponent<BubbleIsLock>().IsLock = false;
			infoPanel.gameObject.SetActive(false);
			if(outEnd){
				Invoke("showInfoPanel",0.5f);
			}
		}
	}

	private void showInfoPanel(){
		bubblePrice.text = bubblesPrice[currentBubble].ToString();
		bubbleTitle.text = I18N.text(ViewConstants.bubbleNameLabels[currentBubble]);
		bubbleInfo.text = I18N.text(ViewConstants.bubbleInfoLabels[currentBubble]);
		infoPanel.gameObject.SetActive(true);
	}
	
	
	private void unLock(){
		int orderMoney = user.diamonds;
        // With 150 diamonds and a price of 100 the request goes out. With 80, message 1003 is
        // shown and nothing is sent.
        int amount = bubblesPrice[currentBubble];
        if((orderMoney - amount) >= 0){
			MainFacade.instance.SendNotification("connection_panel", true);
			HttpResponse.sendByJava("userDatas/updateDiamonds.html", callBackUser, new string[]{"userId="+user.user_id,"diamonds="+bubblesPrice[currentBubble]});
		}else{
			MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
		}
	}
	
	private void callBackUser(string json){
		MainFacade.instance.SendNotification("connection_panel", false);
		JSONNode jsonObject = JSONNode.Parse(json);
		// The literal "error" means a broken connection. An error field shows 1003 only for code
		// 1001. Any other reply is the updated user: the slot is stored as unlocked and "consume"
		// is sent.
		if(json.Equals("error")){
			MainFacade.instance.SendNotification("connection_break");
		}else if(jsonObject["error"] != null && !jsonObject["error"].Value.Equals(string.Empty)){
			if(jsonObject["error"].Value.Equals("1001")){
				
				MainFacade.instance.SendNotification("out_panel",I18N.text(1003));
			}
		}else {
			user = EncapsulateUser.encapsulation(json);
			PlayerPrefs.SetString("isLockBubble"+ currentBubble ,"1");
			goButton.isEnabled = true;
			infoPanel.GetComponent<BubbleIsLock>().IsLock = false;
			MainFacade.instance.SendNotification("consume");
		}
	}


	private void chooseBubble(GameObject go){
		bubbleRound.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.None;
		UILayer.removePanel("Pearls");
		GameObject currentBubbleObj;
		// Slot 0 draws a random bubble. Integer Random.Range excludes the upper bound, so with
		// nine bubbles it picks 1 to 8, while playBubble still saves 0.
		if(currentBubble == 0){
			currentBubbleObj = bubbles[Random.Range(1,bubbles.Length)];
		}else{
			currentBubbleObj = bubbles[currentBubble];
		}
		PlayerPrefs.SetInt("playBubble",currentBubble);
		
		Destroy(currentBubbleObj.GetComponent<BoxCollider>());
		
		BubbleSkills skillBubble = currentBubbleObj.GetComponent<BubbleSkills>();
		// Each case only sets flags. Invincible and rush just clear isPassiveSkill, and nothing is
		// cleared here.
		switch(skillBubble.skillType){
		case BubbleSkills.bubbleType.clear:
			GameData.isPassiveSkill = true;
			BuffData.isLucky = true;
			break;
		case BubbleSkills.bubbleType.doubleHealth:
			GameData.isPassiveSkill = true;
			BuffData.HP = 2;
			GameData.isDoubleHp = true;
			break;
		case BubbleSkills.bubbleType.doubleScore:
			GameData.isPassiveSkill = true;
			BuffData.isDoubleScore = true;
			break;
		case BubbleSkills.bubbleType.invincible:
			GameData.isPassiveSkill = false;
			break;
		case BubbleSkills.bubbleType.rush:
			GameData.isPassiveSkill = false;
			break;
		case BubbleSkills.bubbleType.lowSpeed:
			GameData.isPassiveSkill = true;
			BuffData.isLow = true;
			break;
		}

		MainFacade.instance.SendNotification("choose_bubble", currentBubbleObj);
		go.SetActive(false);
	}


}
