// Example host: does the part of Unity's scene and player for the game, on the engine stand-in (stubs/).
// Usage: dotnet run --project 002_Assets/example -- [notification[:value] | Panel[/child].handler[:value] | key:Escape |
//        drag:Panel[/child]:dx,dy | type:Panel[/child][:text] ...], each step ending in @seconds or not
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static string shown = string.Empty, backpack = string.Empty;

	static void Main (string[] args)
	{
		HttpResponse.baseUrl = GameServer.FreeUrl ();
		using GameServer server = GameServer.Start (HttpResponse.baseUrl);
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "fish-example-" + Guid.NewGuid ().ToString ("N") + ".json");
		//the engine's random numbers from a fixed seed, so that the same steps play the same run
		UnityEngine.Random.InitState (1);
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
			//a step, then its clock: the seconds after @, or four
			string[] timed = arg.Split ('@');
			string[] parts = timed [0].Split (':', 2);
			string[] tap = parts [0].Split ('.', 2);
			Console.WriteLine ("> " + arg);
			if (parts [0] == "key") {
				Engine.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), parts [1]));
			} else if (parts [0] == "drag" || parts [0] == "type") {
				//a finger's drag on an object of a panel (FingerGestures' OnDrag, its move in pixels), or typing into its input (no text: what was copied)
				string[] at = parts [1].Split (':', 2);
				GameObject target = find (at [0]);
				if (parts [0] == "drag") {
					float[] move = Array.ConvertAll (at [1].Split (','), v => float.Parse (v, CultureInfo.InvariantCulture));
					target.SendMessage ("OnDrag", new DragGesture { DeltaMove = new Vector2 (move [0], move [1]) }, SendMessageOptions.RequireReceiver);
				} else {
					target.GetComponent<UIInput> ().value = at.Length > 1 ? at [1] : WapsUnitySDK.copiedText;
				}
			} else if (tap.Length == 1) {
				MainFacade.instance.SendNotification (parts [0], parts.Length > 1 ? value (null, parts [1]) : null);
			} else {
				//a tap, as NGUI's buttons send it: the handler on the open panel (or on its child Panel/path), with the named child or the value;
				//as on a phone, nothing when the tapped object (the named child, else the path's) has colliders and none of them on
				GameObject target = find (tap [0]);
				object given = parts.Length > 1 ? value (find (tap [0].Split ('/') [0]).transform, parts [1]) : null;
				Collider[] colliders = ((given as GameObject) ?? target).GetComponents<Collider> ();
				if (colliders.Length == 0 || colliders.Any (c => c.enabled))
					target.SendMessage (tap [1], given, SendMessageOptions.RequireReceiver);
			}
			run (timed.Length > 1 ? float.Parse (timed [1], CultureInfo.InvariantCulture) : 4f);
			MainData data = (MainData)MainFacade.instance.RetrieveProxy (MainData.NAME);
			User user = data.user;
			//in a run: the bubble at the round's front while it is chosen, then the chosen bubble and the endless score or the level's stars eaten
			InGameStatisScript statis = UILayer.dicPanels.ContainsKey ("InGameStatis") ? UILayer.dicPanels ["InGameStatis"].GetComponent<InGameStatisScript> () : null;
			Transform choice = UILayer.dicPanels.ContainsKey ("GamePlay") ? UILayer.dicPanels ["GamePlay"].GetComponent<GamePlayScript> ().bubblesParent : null;
			string play = statis != null ? ", bubble " + I18N.text (ViewConstants.bubbleNameLabels [PlayerPrefs.GetInt ("playBubble")]) : choice != null && choice.GetComponent<ChooseBubble> ().bubbleTitle.text != "" ? ", front " + choice.GetComponent<ChooseBubble> ().bubbleTitle.text : "";
			play += statis == null ? "" : GameData.gameModelLimit ? ", score " + statis.score.text + ", best " + user.scores : ", stars " + statis.conditionLabel.text;
			//at a level's end: its evaluation's stars that PassLevel shows
			play += UILayer.dicPanels.ContainsKey ("PassLevel") ? ", evaluation stars " + UILayer.dicPanels ["PassLevel"].GetComponent<PassLevelScript> ().completeCtrl.stars.Count (star => star.activeSelf) : "";
			//the levels cleared (the map's current level is the next one), and the backpack when it changes
			string levels = string.Join (", ", data.gameLevelsDic.Values.Select (l => l.level_no + " (" + l.level_evaluation + " stars)"));
			Console.WriteLine ((user.nickname == "" ? "" : user.nickname + ": ") + "diamonds " + user.diamonds + ", strength " + user.strength + ", tickets " + user.tickets + play + (levels == "" ? "" : ", cleared " + levels));
			string items = string.Join (", ", data.userItemsDic.Values.Where (i => i.num > 0).Select (i => i.item_style + " " + i.num));
			if (items != backpack)
				Console.WriteLine ("backpack: " + (backpack = items));
		}
		File.Delete (PlayerPrefs.path);
	}

	//a step's value: the named child of the panel, a flag, a number or a word; with commas, an object[] of such values
	static object value (Transform panel, string text)
	{
		if (text.Contains (','))
			return text.Split (',').Select (v => value (panel, v)).ToArray ();
		Transform child = panel == null ? null : find (panel, text);
		bool flag;
		int number;
		return child != null ? child.gameObject : bool.TryParse (text, out flag) ? flag : int.TryParse (text, out number) ? number : (object)text;
	}

	//an open panel (UILayer.dicPanels, or the shown one of UILayer.dicPanelList) or the object at Panel/path under it
	static GameObject find (string path)
	{
		string[] at = path.Split ('/', 2);
		GameObject panel = UILayer.dicPanels.ContainsKey (at [0]) ? UILayer.dicPanels [at [0]] : UILayer.dicPanelList [at [0]] [0];
		return at.Length > 1 ? find (panel.transform, at [1]).gameObject : panel;
	}

	//the object at a path under a panel, as the player sees it: of children of one name, the shown one (a list's page, not its hidden template)
	static Transform find (Transform t, string path)
	{
		foreach (string part in path.Split ('/')) {
			if (t == null)
				return null;
			//name[n]: the n-th (from 0) of the shown children of that name
			string[] name = part.TrimEnd (']').Split ('[');
			t = t.Cast<Transform> ().Where (c => c.name == name [0] && c.gameObject.activeSelf).ElementAtOrDefault (name.Length > 1 ? int.Parse (name [1]) : 0) ?? t.Find (name [0]);
		}
		return t;
	}

	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

	//the engine's triggers in a run, as its physics would send them: an object's first enabled collider is its body (a sphere of
	//its radius, or a box of its size, on the screen's plane); a body whose object listens (OnTriggerEnter) gets the message
	//once for each other body whose centre comes within it
	static void meet ()
	{
		GameObject run;
		touching.RemoveWhere (p => p.Item1 == null || p.Item2 == null);
		if (!UILayer.dicPanels.TryGetValue ("GamePlay", out run) || run == null)
			return;
		Collider[] bodies = run.GetComponentsInChildren<Collider> ().Where (c => c == c.gameObject.GetComponents<Collider> ().FirstOrDefault (e => e.enabled)).ToArray ();
		foreach (Collider body in bodies.Where (b => b.gameObject.GetComponents<MonoBehaviour> ().Any (m => m.GetType ().GetMethod ("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))) {
			foreach (Collider other in bodies) {
				Vector3 at = body.transform.InverseTransformPoint (other.transform.position);
				BoxCollider box = body as BoxCollider;
				bool near = other != body && body.enabled && other.enabled && (box != null ? Mathf.Abs (at.x) < box.size.x / 2 && Mathf.Abs (at.y) < box.size.y / 2 : new Vector2 (at.x, at.y).magnitude < ((SphereCollider)body).radius);
				if (near && touching.Add ((body, other)))
					body.gameObject.SendMessage ("OnTriggerEnter", other, SendMessageOptions.RequireReceiver);
				else if (!near)
					touching.Remove ((body, other));
			}
		}
	}

	static void run (float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f; t += Engine.frameTime) {
			meet ();
			Engine.Tick (Engine.frameTime);
			//the panels that stand (a dialog with its text)
			string panels = string.Join (", ", UILayer.dicPanels.Keys.Where (k => UILayer.dicPanels [k] != null && UILayer.dicPanels [k].activeSelf).Concat (UILayer.dicPanelList.Keys)
				.Select (k => k == "OutPanel" ? k + " \"" + UILayer.dicPanels [k].GetComponent<OutPanelScript> ().infoLabel.text + "\"" : k));
			if (panels != shown) {
				shown = panels;
				Console.WriteLine ("panels: " + panels);
			}
		}
	}
}
