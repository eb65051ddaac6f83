/*
 * Lets the player choose one of three languages. Start disables the button of the current language
 * and shows the close button only once a language has been saved. setLanguage stores the choice,
 * reloads the Tujian data, reinitialises the community SDK, closes the panel and refreshes the
 * titles.
 */
using UnityEngine;

public class LanguagePanelScript : MonoBehaviour 
{
	public UIButton englishBtn;
	
	public UIButton simpleBtn;
	
	public UIButton traditionalBtn;

	public GameObject closeBtn;
	
	void Start()
	{
		if(!PlayerPrefs.GetString("language").Equals(string.Empty))
		{
			closeBtn.SetActive(true);
		}
		switch (I18N.language)
		{
			case "en_US":
			{
				englishBtn.isEnabled = false;
				break;
			}
			case "zh_CN":
			{
				simpleBtn.isEnabled = false;
				break;
			}
			case "zh_TW":
			{
				traditionalBtn.isEnabled = false;
				break;
			}
		}
	}

	private void english()
	{
		setLanguage("en_US");
	}

	private void simple()
	{
		setLanguage("zh_CN");
	}

	private void traditional()
	{
		setLanguage("zh_TW");
	}
	
	private void setLanguage(string encode)
	{
		// On the very first choice, the language is set before "name" is saved, so I18N.text
		// returns the default name in the chosen language.
		if(PlayerPrefs.GetString("language").Equals(string.Empty))
		{
			I18N.language = encode;
			PlayerPrefs.SetString("name", I18N.text(1126));
		}
		PlayerPrefs.SetString("language", encode);
		I18N.language = encode;
		LevelArrayJson.getTujian(true);
		CommunitySDK.init();	
		MainFacade.instance.SendNotification("change_language", false);
		
		GameMain.tileI18n();
	}
	
	private void close()
	{
		MainFacade.instance.SendNotification("change_language", false);
	}
}
