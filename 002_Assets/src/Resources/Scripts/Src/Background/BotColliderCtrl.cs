/*
 * Reacts to colliders entering this trigger. One named "completeLevel" sends "complete_level". Any
 * collider carrying an ItemView has its parent object destroyed, first sending "new_player_step"
 * with NewplayerTeach.step when the player is new and the item type is not "k".
 */
using UnityEngine;
using PureMVC.Interfaces;

public class BotColliderCtrl : MonoBehaviour {
	public GameObject comboCompoment;

	public static bool groupIsMiss;

	void OnTriggerEnter(Collider collider) {
		ItemView _itv = collider.GetComponent<ItemView>();
		if(collider.name.Equals("completeLevel"))
		{
			MainFacade.instance.SendNotification("complete_level");
		}
		if(GameData.isNewPlayer && _itv != null && !_itv.itemType.Equals("k")){
			MainFacade.instance.SendNotification("new_player_step", NewplayerTeach.step);
		} else {
		}
		
		if(_itv != null){
			// The parent is destroyed, so the item and everything else under that parent go
			// together.
			Destroy(collider.transform.parent.gameObject);
		}
	}
	
	private void isMiss(ItemView itv)
	{
		groupIsMiss = true;
		int fishComboValue = int.Parse((itv.fishType).Substring(itv.fishType.Length-1));
		
		ComboView comboView = NGUITools.AddChild(transform.parent.gameObject, comboCompoment).GetComponent<ComboView>();
		comboView.transform.Find("ParticleCombo").gameObject.SetActive(false);
		comboView.effectFontNum = -1;
		comboView.gameObject.SetActive(true);
		comboView.goSpecial();

	}
}
