/*
 * Builds a row of pips under each attribute sprite. The sprite name comes from types, and a clone
 * of the values container gets attrNums[i] filled pips, then empty pips up to fullAttrCount.
 */
using UnityEngine;

public class AttributeCtrl : MonoBehaviour {
	public UISprite[] attrs;
	public string[] types;
	public int[] attrNums;
	public GameObject values;
	public GameObject value;
	public int fullAttrCount;
	
	public void setAttr(){
		for (int i = 0; i<attrs.Length; i++) {
			attrs[i].spriteName = types[i];
			GameObject obj = NGUITools.AddChild(attrs[i].gameObject,values);
			// Example: fullAttrCount 5 and attrNums 3 give filled pips "0" to "2" and empty pips
			// "3" and "4". A count of exactly 1 uses a different filled sprite from larger counts.
			for(int j = 0; j < attrNums[i]; j++) {
				GameObject go = NGUITools.AddChild(obj,value);
				go.name = j.ToString();
				if(attrNums[i] == 1) {
					go.GetComponent<UISprite>().spriteName = "u_tujian_shuxing_hong";
				} else {
					go.GetComponent<UISprite>().spriteName = "u_tujian_shuxing_lv";
				}
				go.SetActive(true);
			}
			for(int j = 0; j < fullAttrCount - attrNums[i]; j++) {
				GameObject go = NGUITools.AddChild(obj,value);
				go.name = (attrNums[i] + j).ToString();
				go.GetComponent<UISprite>().spriteName = "u_tujian_shuxing_no";
				go.SetActive(true);
			}
			obj.transform.localPosition = values.transform.localPosition;
			obj.GetComponent<UIGrid>().repositionNow = true;
			obj.SetActive(true);
		}
	}
}
