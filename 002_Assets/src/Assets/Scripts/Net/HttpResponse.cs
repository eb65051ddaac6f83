using System;
using UnityEngine;
using System.Collections;
using com.almetor.core;

/**
 * 向游戏服务器发请求: 参数 "key=value" 作为表单字段提交, 回调服务器返回的文本, 失败时回调 "error"
 */
public class HttpResponse : MonoBehaviour
{
	public delegate void OnResponse (string json);

	//服务器地址: 环境变量 GAME_SERVER_URL, 默认本机
	public static string baseUrl = Environment.GetEnvironmentVariable ("GAME_SERVER_URL") ?? "http://127.0.0.1:18090/";

	//最近一次请求 {url, callBack}, 断线重试用
	public static object[] lastRequest;

	public static void sendByJava (string path, OnResponse callBack, params object[] args)
	{
		string[] pairs = new string[args.Length];
		for (int i = 0; i < args.Length; i++) {
			string arg = args [i].ToString ();
			int index = arg.IndexOf ('=');
			pairs [i] = arg.Substring (0, index + 1) + Uri.EscapeDataString (arg.Substring (index + 1));
		}
		retry (callBack, baseUrl + path + "?" + string.Join ("&", pairs));
	}

	public static void retry (OnResponse callBack, string url)
	{
		lastRequest = new object[]{url, callBack};
		HttpResponse http = MonoBehaviorFactory.getInstance<HttpResponse> ();
		http.StartCoroutine (http.request (callBack, url));
	}

	private IEnumerator request (OnResponse callBack, string url)
	{
		string[] strs = url.Split ('?');
		WWWForm form = new WWWForm ();
		foreach (string arg in strs[1].Split('&')) {
			int index = arg.IndexOf ('=');
			if (index > 0) {
				form.AddField (arg.Substring (0, index), Uri.UnescapeDataString (arg.Substring (index + 1)));
			}
		}
		WWW www = new WWW (strs [0], form);
		yield return www;
		if (www.error != null) {
			Debug.LogError ("Http Request Error:" + www.error);
			callBack ("error");
		} else {
			callBack (www.text);
		}
		Destroy (gameObject);
	}
}
