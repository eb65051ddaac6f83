/*
 * Shows the notice held by NoticeModel_PROXY. Awake hides every image, then shows the first one
 * for zh_CN and the second for any other language. Start fills the title, text and button label,
 * and toLink opens the stored link.
 */
using UnityEngine;

public class NoticePanelScript : MonoBehaviour 
{
	public UILabel text;

	public UILabel buttonText;
	
	public UILabel title;

	public GameObject[] imgs;

	[HideInInspector]
	public string link;

	void Awake()
	{
		for (int i = 0; i < imgs.Length; i++) 
		{
			imgs[i].SetActive(false);
		}
		if(I18N.language.Equals("zh_CN"))
		{
			imgs[0].SetActive(true);
		}
		else
		{
			imgs[1].SetActive(true);
		}
		
		text.enabled = true;
	}

	void Start()
	{
		NoticeModel notice = (NoticeModel) MainFacade.instance.RetrieveProxy("NoticeModel_PROXY");
		string language = "<" + I18N.language + ">";

		buttonText.text = notice.button;
		link = notice.link;
		
		title.text = notice.title;
		text.text = notice.text;
	}
	
	void close()
	{
		MainFacade.instance.SendNotification("notice_panel", false);
	}

	public void toLink()
	{
		Application.OpenURL(link);
	}
}
