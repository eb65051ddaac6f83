/*
 * Fills the nickname input from the saved "name" preference, passed through Unicode2Chinese.
 */
using UnityEngine;

public class SubmitInfo : MonoBehaviour {

	public UIInput nickName;

	// Use this for initialization
	void Start () {
		nickName.value = EncapsulateUser.Unicode2Chinese (PlayerPrefs.GetString ("name"));
	}
}
