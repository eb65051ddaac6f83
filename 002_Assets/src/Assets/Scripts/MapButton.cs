/*
 * Swaps a map button between its hidden and shown objects. Its new marker is visible only when the
 * PlayerPrefs int under the label is above zero, and a missing key reads as 0, which keeps the
 * marker hidden.
 */
using UnityEngine;

public class MapButton : MonoBehaviour 
{
	public GameObject isNew;

	public GameObject hideCompoment;
	
	public GameObject showCompoment;

	public string _label;

	public void show()
	{
		hideCompoment.SetActive(false);
		showCompoment.SetActive(true);
		changeNew(_label);
	}
	
	public void hide()
	{
		hideCompoment.SetActive(true);
		showCompoment.SetActive(false);
	}

	public void changeNew(string label)
	{
		if(isNew != null)
		{
			int i = PlayerPrefs.GetInt(label);
			
			if(i <= 0)
			{
				isNew.SetActive(false);
			}
			else
			{
				isNew.SetActive(true);
			}
		}
	}
}
