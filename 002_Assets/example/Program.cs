// Example host: does the part of Unity's scene and player for the game, on the engine stand-in (stubs/).
// Usage: dotnet run --project 002_Assets/example -- [notification[:value] | Panel[/child].handler[:value] ...]
using System;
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

		//the scene: the UI root with its camera, and the game's start
		GameObject camera = new GameObject ("Camera");
		camera.transform.parent = new GameObject ("UI Root").transform;
		camera.AddComponent<Camera> ();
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
				//a tap, as NGUI's buttons send it: the handler on the open panel (or on its child Panel/path), with the named child or the value
				string[] at = tap [0].Split ('/', 2);
				GameObject panel = UILayer.dicPanels [at [0]];
				GameObject target = at.Length > 1 ? panel.transform.Find (at [1]).gameObject : panel;
				Transform child = body is string ? panel.transform.Find ((string)body) : null;
				target.SendMessage (tap [1], child != null ? child.gameObject : body, SendMessageOptions.RequireReceiver);
			}
			run (4f);
			User user = ((MainData)MainFacade.instance.RetrieveProxy (MainData.NAME)).user;
			Console.WriteLine ("diamonds " + user.diamonds + ", strength " + user.strength + ", tickets " + user.tickets);
		}
		File.Delete (PlayerPrefs.path);
	}

	static void run (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f) {
			Engine.Tick (0.1f);
			string panels = string.Join (", ", UILayer.dicPanels.Keys.Where (k => UILayer.dicPanels [k] != null && UILayer.dicPanels [k].activeSelf).Concat (UILayer.dicPanelList.Keys));
			if (panels != shown) {
				shown = panels;
				Console.WriteLine ("panels: " + panels);
			}
		}
	}
}
