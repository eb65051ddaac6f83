/*
 * Shows a code with copy, link and close actions; copying plays the first TweenAlpha on
 * copySuccess, and copyFinished plays the second.
 */
using UnityEngine;
using com.almetor.core;
using com.almetor.game;

public class GetCodePanelScript : MonoBehaviour
{
	public UILabel code;

	public GameObject copySuccess;

	TweenAlpha[] t_arr;

	void Awake()
	{
		// Both tweens are used by position, so their order on copySuccess matters.
		t_arr = copySuccess.GetComponents<TweenAlpha>();
	}

	void copy()
	{
		t_arr[0].ResetToBeginning();
		t_arr[0].Play();
		WapsUnitySDK.copyInfo(code.text);
	}

	void link()
	{
		MonoBehaviorFactory.getInstance<LinkCommunityScript>();
	}

	void closeLoading()
	{
		MainFacade.instance.SendNotification("loading_game", false);
	}

	public void copyFinished()
	{
		t_arr[1].ResetToBeginning();
		t_arr[1].Play();
	}

	void close()
	{
		object[] parameters = {false};
		MainFacade.instance.SendNotification("get_code", parameters);
	}
}
