/*
 * Holds three fixed palettes of six colors each and a helper that copies one palette onto the bgs
 * sprites, pairing them by index. Start and Awake do nothing.
 */
using UnityEngine;
public class SeaBg : MonoBehaviour {
	
	public UISprite[] bgs;
	
	
	private Color[] groupA = {
	new Color(103/255f,255/255f,114/255f,255/255f),
	new Color(6/255f,198/255f,255/255f,255/255f),
	new Color(54/255f,185/255f,255/255f,255/255f),
	new Color(0/255f,149/255f,255/255f,255/255f),
	new Color(0/255f,164/255f,255/255f,255/255f),
	new Color(0/255f,164/255f,255/255f,255/255f)
	};
	
	private Color[] groupB = {
	new Color(255/255f,255/255f,255/255f,255/255f),
	new Color(255/255f,84/255f,84/255f,255/255f),
	new Color(255/255f,123/255f,123/255f,255/255f),
	new Color(255/255f,78/255f,78/255f,255/255f),
	new Color(255/255f,131/255f,131/255f,255/255f),
	new Color(255/255f,131/255f,131/255f,255/255f)
	};
	
	private Color[] groupC = {
	new Color(0/255f,255/255f,255/255f,255/255f),
	new Color(155/255f,255/255f,162/255f,255/255f),
	new Color(55/255f,255/255f,140/255f,255/255f),
	new Color(166/255f,255/255f,78/255f,255/255f),
	new Color(147/255f,255/255f,138/255f,255/255f),
	new Color(147/255f,255/255f,138/255f,255/255f)
	};
	
	void Start () {
	}
	
	void Awake () {
		
	}
	
	/// <summary>
	/// Pairs bgs[i] with colors[i], so bgs must have no more than six entries or the loop throws
	/// IndexOutOfRangeException. Palette entries beyond bgs.Length are ignored.
	/// </summary>
	private void setBgColor(Color[] colors)
	{
		for(int i=0; i<bgs.Length; i++)
		{
			bgs[i].color = colors[i];
		}
	}
}
