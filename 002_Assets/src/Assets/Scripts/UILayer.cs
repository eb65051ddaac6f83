using UnityEngine;
using System.Collections.Generic;

/**
 * UI层: 加载面板预设, 放到UI根节点下, 按名字登记
 */
public class UILayer
{
	public delegate void CallBack (GameObject go);

	public static Dictionary<string, GameObject> dicPanels = new Dictionary<string, GameObject> ();
	public static Dictionary<string, List<GameObject>> dicPanelList = new Dictionary<string, List<GameObject>> ();

	public static GameObject addPanel (string path)
	{
		return addPanel (path, null);
	}

	public static GameObject addPanel (string path, CallBack callBack)
	{
		string name = panelName (path);
		GameObject panel;
		if (!dicPanels.TryGetValue (name, out panel) || panel == null) {
			panel = createPanel (path);
			dicPanels [name] = panel;
		}
		if (callBack != null) {
			callBack (panel);
		}
		return panel;
	}

	public static GameObject addPanelSyn (string path)
	{
		return addPanel (path, null);
	}

	public static void removePanel (string name)
	{
		GameObject panel;
		if (dicPanels.TryGetValue (name, out panel)) {
			dicPanels.Remove (name);
			Object.Destroy (panel);
		}
	}

	/**
	 * 同名面板可以有多个: 依次显示, 第一个之后的先隐藏
	 */
	public static GameObject addPanels (string path)
	{
		string name = panelName (path);
		if (!dicPanelList.ContainsKey (name)) {
			dicPanelList [name] = new List<GameObject> ();
		}
		GameObject panel = createPanel (path);
		dicPanelList [name].Add (panel);
		panel.SetActive (dicPanelList [name].Count == 1);
		return panel;
	}

	public static void removePanels (string name)
	{
		List<GameObject> panels;
		if (dicPanelList.TryGetValue (name, out panels) && panels.Count > 0) {
			Object.Destroy (panels [0]);
			panels.RemoveAt (0);
			if (panels.Count > 0) {
				panels [0].SetActive (true);
			} else {
				dicPanelList.Remove (name);
			}
		}
	}

	public static UIFont getFont (string path)
	{
		return (Resources.Load (path, typeof(GameObject)) as GameObject).GetComponent<UIFont> ();
	}

	private static GameObject createPanel (string path)
	{
		GameObject panel = (GameObject)Object.Instantiate (Resources.Load (path, typeof(GameObject)));
		panel.name = panelName (path);
		panel.transform.parent = GameMain._uiRoot;
		panel.transform.localPosition = Vector3.zero;
		panel.transform.localScale = Vector3.one;
		return panel;
	}

	private static string panelName (string path)
	{
		return path.Substring (path.LastIndexOf ('/') + 1);
	}
}
