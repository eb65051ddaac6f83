/*
 * Fills the sibling UILabel with the I18N string for _index. When changeFont is set, it switches
 * the bitmap font by language first. An index of 0 or below leaves the text unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UILabelExchange : MonoBehaviour {
	
	public int _index;
	
	private UILabel l;

    public bool changeFont;
	
	// Use this for initialization
	void Start () {
		l = this.GetComponent<UILabel>();
		changeBitmapFont();
		setText();
	}

    public void setText(int index){
        _index = index;
        changeBitmapFont();
        setText();
    }

    public void setText(string info ,int index) {
        _index = index;
        changeBitmapFont();
        if (_index > 0)
        {
            // info is prefixed to the translated text.
            l.text = info + I18N.text(_index);
        }
    }
    
    	private void changeBitmapFont() {
    	// This lazy lookup lets the public setText overloads work even if they are called before
    	// Start.
    	if (l == null) {
    		l = this.GetComponent<UILabel>();	
    	}

        if (changeFont)
        {
            // Only simplified Chinese gets haibao_jian; every other language gets haibao_fan.
            if (I18N.language.Equals(LanguageType.ZH_CN))
            {
                l.bitmapFont = UILayer.getFont("MyFonts/haibao/haibao_jian");
            }
            else
            {
                l.bitmapFont = UILayer.getFont("MyFonts/haibao/haibao_fan");
            }
        }
    	
    }
	
	private void setText(){
		if (_index > 0) {
			l.text = I18N.text(_index);
		}
	}
	
	/**
	 * setter
	 * */
	public int index{
		get {return _index;}
		// Unlike setText(int), this setter does not refresh the font.
		set {_index = value; setText ();}
	}
}
