/*
 * Fills the rubbish detail view for rubbishNo and closes it by notification.
 */
using UnityEngine;

public class RubbishInfo : MonoBehaviour {
	
	public int rubbishNo;
	
	public UILabel rubbishIntro;
	
	public UILabel name;
	public UISprite rubbishSprite;
	public UISprite col;
	
	// 展示垃圾详细,图片等信息
	public void setRubbishInfo()
	{
		string style = "laji_"+ rubbishNo;

		// A rubbish counts as unlocked when the player's item dictionary holds its laji_ style
		// key.
		if(EncapsulateUserItems.userItemsDic.ContainsKey(style)){
			
			rubbishSprite.spriteName = style;
			// rubbishNo is one-based against rubbishLabels, and each label holds the name and the
			// intro separated by '#'.
			string[] strs = I18N.text(ViewConstants.rubbishLabels[rubbishNo-1]).Split('#');
			name.text = strs[0];
			rubbishIntro.text = strs[1];
		}
		// 否则是未解锁
		else{
			rubbishSprite.spriteName = "noImg";
			name.text = I18N.text(1035);
			rubbishIntro.text = string.Empty;
		}
		
		rubbishSprite.MakePixelPerfect();
	}

	void close() {

		object[] data = new object[1];
		data[0] = false;
		MainFacade.instance.SendNotification("rubbish_info", data);
	}

}
