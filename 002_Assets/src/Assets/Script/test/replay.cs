/*
 * A test component with assorted helpers. getNumberFormat filters a string down to digits and
 * dots, Awake schedules a log after five seconds, and OnClick reloads scene 0. scaleStart and
 * scaleEnd match the ScaleCtrl delegate signature: the first shows roundSprite and enables its
 * alpha control, and the second destroys it. DataTest is a plain two-field holder.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Net.Sockets;
using System;
using SimpleJSON;
using System.Collections.Generic;

public class DataTest{
	public int a;
	public string c;
}
public class replay : MonoBehaviour {
	
	private string code = "code=YOUR_CODE_HERE";
	
	public UILabel labelTest;
    public Animator animator;
    public UISprite testSprite;
    public UnityEngine.GameObject testGameObject;
    public AlphaCtrl ac;
    public ScaleCtrl sc;
    public GameObject roundSprite;

    /// <summary>
    /// Keeps characters in their original order. A dot is appended directly, and any other
    /// character is kept only if int.Parse accepts it. For example, "v1.2a3" becomes "1.23".
    /// </summary>
    string getNumberFormat(string info) {
        StringBuilder sb = new StringBuilder();
        char[] charArr = info.ToCharArray();
        foreach (char c in charArr)
        {
            if (c.Equals('.'))
            {
                sb.Append(c);
            }
            try
            {
                int.Parse(c.ToString());
                sb.Append(c);
            }
            catch { }
        }
        return sb.ToString();
    }

    void scaleEnd() {
        Destroy(roundSprite);
    }

    void scaleStart() {
        ac.enabled = true;
        roundSprite.SetActive(true);
    }

    void asd() {
        Debug.Log("asd");
    }

	void Awake(){
        // The method is called by name after 5 s.
        Invoke("asd" , 5f);
        string notice = "tickets";
        Dictionary<string, object> pMap = new Dictionary<string, object>();
        pMap.Add ("notice_style" , "zh_CN");
    }

    void OnEnable() {
    }

	private void callBackWFKPayment(string json){
		MainFacade.instance.SendNotification ("connection_panel" , false);
		Debug.Log (json);
	}

	private void callBackUser(string json){
		Debug.Log (EncapsulateUser.Unicode2Chinese(json));
	}

	private void testTime(DateTime time){
		Debug.Log (time);
	}
	
	/// <summary>
	/// Requests a fixed local address with WWW, then logs either the error or the parsed JSON body.
	/// </summary>
	private IEnumerator callBack(){
		WWW www = new WWW ("http://localhost:8888/daydayupBack/test.html");
		yield return www;
		if(www.error != null){
			Debug.LogError ("Http Request Error:" + www.error);
		}else{
			Debug.Log(JSON.Parse(www.text));
		}
	}
	
	/// <summary>
	/// OnClick loads the first scene in the build list.
	/// </summary>
	void OnClick() {
		Application.LoadLevel (0);
	}

    void callBack(JSONNode aa) {
        Debug.Log(aa);
       
    }
}
