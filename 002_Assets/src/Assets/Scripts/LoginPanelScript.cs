/*
 * Declares five handlers for the login panel, each with an empty body.
 */
using UnityEngine;

public class LoginPanelScript : MonoBehaviour 
{
	void register()
	{
	}
	
	void tryPlay()
	{
	}
	
	void login()
	{
	}
	
	void confirm()
	{
	}
	
	void toLogin()
	{
	}
}
