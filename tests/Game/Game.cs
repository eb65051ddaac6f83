// Test helper: boots the game on the engine stand-in as the example host does, with the game server's stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static GameServer server;
	public static GameServer Server { get { return server; } }
	static StringWriter log;

	public static MainData Data { get { return (MainData)MainFacade.instance.RetrieveProxy(MainData.NAME); } }
	public static User User { get { return Data.user; } }
	public static string Log { get { return log.ToString(); } }

	// A fresh game: new PlayerPrefs file, new facade, the scene (a 720x1280 screen, NGUI's UI root and camera) and GameMain, one second of clock.
	public static void Boot()
	{
		if (server == null)
		{
			HttpResponse.baseUrl = GameServer.FreeUrl();
			server = GameServer.Start(HttpResponse.baseUrl);
		}
		log = new StringWriter();
		Console.SetOut(log);
		Engine.Reset();
		UILayer.dicPanels.Clear();
		UILayer.dicPanelList.Clear();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "fish-test-" + Guid.NewGuid().ToString("N") + ".json");
		new MainFacade();
		Screen.width = StageConstant.STANDARD_WIDTH;
		Screen.height = StageConstant.STANDARD_HEIGHT;
		GameObject camera = new GameObject("Camera");
		camera.transform.parent = new GameObject("UI Root").transform;
		camera.transform.parent.localScale = Vector3.one * (2f / Screen.height);
		camera.AddComponent<Camera>().orthographicSize = 1;
		new GameObject("GameMain").AddComponent<GameMain>();
		Tick(1f);
	}

	public static void Tick(float seconds) { Engine.Tick(seconds); }

	// Runs these steps with the game server unreachable (a free port), then points the game at it again.
	public static void ServerDown(Action steps)
	{
		string url = HttpResponse.baseUrl;
		HttpResponse.baseUrl = GameServer.FreeUrl();
		try { steps(); }
		finally { HttpResponse.baseUrl = url; }
	}

	// The map and its login reward: the game takes the user that the server answers (level_lock among it).
	public static void LogIn()
	{
		Send("main_map", new object[] { true, null });
		Tick(0.1f);
		Panel<MainMapScript>("MainMap").getLoginReward();
		Tick(0.5f);
	}

	public static void Send(string name, object body = null, string type = null)
	{
		MainFacade.instance.SendNotification(name, body, type);
	}

	public static T Panel<T>(string name) where T : Component
	{
		Assert.True(UILayer.dicPanels.ContainsKey(name), name + " is not open");
		return UILayer.dicPanels[name].GetComponent<T>();
	}

	// Calls a handler by name (public or private), as a button's message does.
	public static object Call(object target, string method, params object[] args)
	{
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		Assert.NotNull(m);
		return m.Invoke(target, args);
	}

	// Collects the notifications of these names from now on.
	public static List<INotification> Listen(params string[] names)
	{
		Probe probe = new Probe(names);
		MainFacade.instance.RegisterMediator(probe);
		return probe.got;
	}

	public static void AssertNoException()
	{
		Assert.DoesNotContain("Exception:", Log);
	}

	class Probe : IMediator
	{
		static int count;
		readonly string name = "probe" + count++;
		readonly IList<string> names;
		public readonly List<INotification> got = new List<INotification>();
		public Probe(IList<string> names) { this.names = names; }
		public IList<string> ListNotificationInterests() { return names; }
		public void HandleNotification(INotification notification) { got.Add(notification); }
		public void OnRegister() { }
		public void OnRemove() { }
		public string MediatorName { get { return name; } }
		public object ViewComponent { get; set; }
	}
}
