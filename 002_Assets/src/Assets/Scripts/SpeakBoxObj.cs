/*
 * When playEnd runs, the label appears. If a button is set, it pops from zero to full scale in 0.2
 * s through a TweenScale, and eventdelegate destroys that TweenScale once it finishes.
 */
using UnityEngine;

public class SpeakBoxObj : MonoBehaviour 
{
	public	UILabel             label ;
	public	GameObject          button ;
	public void playEnd()
	{
		label.enabled = true;
		if(button != null) 
		{
			button.SetActive(true);
			button.transform.localScale=new Vector3(0.001f,0.001f,0.001f);
			TweenScale  ts= button.AddComponent<TweenScale>();
			if(ts==null)
			{
				ts=button.AddComponent<TweenScale>();
			}
			ts.from  = Vector3.zero;
			ts.to    = Vector3.one;
			ts.duration = 0.2f;
			ts.AddOnFinished(eventdelegate);
			ts.Play();
		}	
	}
	private void eventdelegate()
	{
		Destroy(button.GetComponent<TweenScale>());
	}
}
