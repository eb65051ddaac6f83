// Fades the alpha of the widget on its object once back and forth (isUp: up to 1 then down to 0; else down to 0 then up to 1), then removes itself.
using UnityEngine;

public class ColorTween : MonoBehaviour
{
	public float speed = 1;
	public bool isUp;

	private UIWidget widget;
	private int turns;

	void Start ()
	{
		widget = GetComponent<UIWidget>();
	}

	void Update ()
	{
		if(widget == null){
			Destroy(this);
			return;
		}
		if(isUp){
			widget.alpha += Time.deltaTime * speed;
			if(widget.alpha >= 1){
				widget.alpha = 1;
				turn();
			}
		}else{
			widget.alpha -= Time.deltaTime * speed;
			if(widget.alpha <= 0){
				widget.alpha = 0;
				turn();
			}
		}
	}

	void turn ()
	{
		turns++;
		if(turns >= 2){
			Destroy(this);
		}else{
			isUp = !isUp;
		}
	}
}
