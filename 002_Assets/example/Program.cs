// Example host: does the part of Unity's scene and player for the game, on the engine stand-in (stubs/).
// Usage: dotnet run --project 002_Assets/example -- [notification[:value] | Panel[/child].handler[:value] ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	static string shown = string.Empty;

	static void Main (string[] args)
	{
		HttpResponse.baseUrl = GameServer.FreeUrl ();
		using GameServer server = GameServer.Start (HttpResponse.baseUrl);
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "fish-example-" + Guid.NewGuid ().ToString ("N") + ".json");
		Screen.width = StageConstant.STANDARD_WIDTH;
		Screen.height = StageConstant.STANDARD_HEIGHT;

		//the scene as NGUI makes it: the UI root scaled to 2 / screen height, its camera showing one unit up; the game's start
		GameObject camera = new GameObject ("Camera");
		camera.transform.parent = new GameObject ("UI Root").transform;
		camera.transform.parent.localScale = Vector3.one * (2f / Screen.height);
		camera.AddComponent<Camera> ().orthographicSize = 1;
		camera.tag = "MainCamera";
		new GameObject ("GameMain").AddComponent<GameMain> ();
		run (2f);

		foreach (string arg in args) {
			string[] parts = arg.Split (':', 2);
			string[] tap = parts [0].Split ('.', 2);
			object body = null;
			if (parts.Length > 1) {
				bool flag;
				int number;
				body = bool.TryParse (parts [1], out flag) ? flag : int.TryParse (parts [1], out number) ? number : (object)parts [1];
			}
			Console.WriteLine ("> " + arg);
			if (tap.Length == 1) {
				MainFacade.instance.SendNotification (parts [0], body);
			} else {
				//a tap, as NGUI's buttons send it: the handler on the open panel (or on its child Panel/path), with the named child or the value;
				//of panels shown one after the other (UILayer.addPanels), the one shown
				string[] at = tap [0].Split ('/', 2);
				GameObject panel = UILayer.dicPanels.ContainsKey (at [0]) ? UILayer.dicPanels [at [0]] : UILayer.dicPanelList [at [0]] [0];
				GameObject target = at.Length > 1 ? find (panel.transform, at [1]).gameObject : panel;
				Transform child = body is string ? find (panel.transform, (string)body) : null;
				target.SendMessage (tap [1], child != null ? child.gameObject : body, SendMessageOptions.RequireReceiver);
			}
			run (4f);
			User user = ((MainData)MainFacade.instance.RetrieveProxy (MainData.NAME)).user;
			//in a run: the endless score, or the level's stars eaten
			InGameStatisScript statis = UILayer.dicPanels.ContainsKey ("InGameStatis") ? UILayer.dicPanels ["InGameStatis"].GetComponent<InGameStatisScript> () : null;
			string play = statis == null ? "" : GameData.gameModelLimit ? ", score " + statis.score.text : ", stars " + statis.conditionLabel.text;
			Console.WriteLine ("diamonds " + user.diamonds + ", strength " + user.strength + ", tickets " + user.tickets + play);
		}
		File.Delete (PlayerPrefs.path);
	}

	//the object at a path under a panel, as the player sees it: of children of one name, the shown one (a list's page, not its hidden template)
	static Transform find (Transform t, string path)
	{
		foreach (string name in path.Split ('/')) {
			if (t == null)
				return null;
			t = t.Cast<Transform> ().FirstOrDefault (c => c.name == name && c.gameObject.activeSelf) ?? t.Find (name);
		}
		return t;
	}

	static readonly HashSet<Collider> touching = new HashSet<Collider> ();

	//the run's trigger, as the engine's physics would send it: the chosen bubble meets each item that comes within 64 px of it
	static void meet ()
	{
		GameObject run;
		if (!UILayer.dicPanels.TryGetValue ("GamePlay", out run) || run == null || !UILayer.dicPanels.ContainsKey ("InGameStatis"))
			return;
		BubbleCtrl bubble = run.GetComponent<GamePlayScript> ().pauseGo.bubble.GetComponent<BubbleCtrl> ();
		Vector3 at = GameMain.currentCamera.WorldToScreenPoint (bubble.transform.position);
		foreach (ItemView item in run.GetComponentsInChildren<ItemView> ()) {
			Collider c = item.GetComponent<Collider> ();
			bool near = c.enabled && Vector3.Distance (GameMain.currentCamera.WorldToScreenPoint (item.transform.position), at) < 64;
			if (near && touching.Add (c))
				bubble.gameObject.SendMessage ("OnTriggerEnter", c, SendMessageOptions.RequireReceiver);
			else if (!near)
				touching.Remove (c);
		}
	}

	static void run (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f) {
			meet ();
			Engine.Tick (0.1f);
			string panels = string.Join (", ", UILayer.dicPanels.Keys.Where (k => UILayer.dicPanels [k] != null && UILayer.dicPanels [k].activeSelf).Concat (UILayer.dicPanelList.Keys));
			if (panels != shown) {
				shown = panels;
				Console.WriteLine ("panels: " + panels);
			}
		}
	}
}
