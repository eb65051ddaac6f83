using UnityEngine;

/// <summary>
/// Fades the sprite in to full alpha, back out, then removes this component.
/// </summary>
public class AlphaCtrl : MonoBehaviour
{
	public UISprite sprite;
	public float speed = 5;
	private bool reverse;
	// Use this for initialization
	void Start ()
	{
		if(sprite==null){
			sprite = GetComponent<UISprite>();
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!reverse){
			// At speed 5 each fade, in or out, takes about 0.2 seconds.
			sprite.alpha += Time.deltaTime*speed;
			if(sprite.alpha>=1){
				sprite.alpha = 1;
				reverse = true;
			}
		}else{
			sprite.alpha -= Time.deltaTime*speed;
			if(sprite.alpha<=0){
				Destroy(this);
			}
		}
	}
}
