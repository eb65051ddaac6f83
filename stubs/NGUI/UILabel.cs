// Stand-in for NGUI's UILabel: a widget showing text with a bitmap font.
public class UILabel : UIWidget
{
	public string text = "";
	public UIFont bitmapFont;
}
