/*
 * Edits the player nickname. Start shows a placeholder text when the stored nickname is empty, or
 * fills the field with the converted nickname. changeName writes a changed name into the user
 * object and the "user" PlayerPrefs entry, then sends use_strength with the endless cost.
 */
using UnityEngine;
using LitJson;

public class InputNicknamePanelScript : MonoBehaviour 
{
	public UIInput inputName;

	private User user;

	void Awake()
	{
		MainData mainData = (MainData) MainFacade.instance.RetrieveProxy("gamedata_proxy");
		this.user = mainData.user;
	}

	void Start()
	{
		if(user.nickname.Equals(string.Empty))
		{
			inputName.label.text = I18N.text(1258);
		}
		else
		{
			inputName.value = EncapsulateUser.Unicode2Chinese(user.nickname);
		}

	}

	public void close()
	{
		MainFacade.instance.SendNotification("input_nickname_panel", false);
	}

	public void changeName()
	{
		GameData.gameModelLimit = true;
		// An unchanged name skips the save but still sends use_strength.
		if(user.nickname.Equals(inputName.value))
		{		
			MainFacade.instance.SendNotification("use_strength", GameData.endless_str);
			return;
		}

		user.nickname = inputName.value;

		PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
		MainFacade.instance.SendNotification("use_strength", GameData.endless_str);
	}

	void callBack(string json)
	{
		user = EncapsulateUser.encapsulation(json);
		MainFacade.instance.SendNotification("use_strength", GameData.endless_str);

	}
}
