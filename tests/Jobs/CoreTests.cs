using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

public class CoreTests
{
	public class ProbePanel : MonoBehaviour, IPanel
	{
		public List<string> got = new List<string>();
		void Awake() { new MediatorCreate(this); }
		public void receiveNotice(INotification notification) { got.Add(notification.Name); }
		public IList<string> noticeList() { return new List<string> { "consume" }; }
	}

	[Fact]
	public void PanelGetsItsNotificationsUntilDestroyed()
	{
		Game.Boot();
		ProbePanel panel = new GameObject("probe").AddComponent<ProbePanel>();
		Game.Send("consume");
		Game.Send("tujian_click");
		Assert.Equal(new[] { "consume" }, panel.got);
		Object.Destroy(panel.gameObject);
		Game.Tick(0.1f);
		Game.Send("consume");
		Assert.Single(panel.got);
		Game.AssertNoException();
	}

	[Fact]
	public void SendByJavaAnswersWithTheServersReplyOrError()
	{
		Game.Boot();
		List<string> replies = new List<string>();
		HttpResponse.sendByJava("userDatas/checkStrength.html", replies.Add, "userId=" + Game.User.user_id, "type=0");
		Game.Tick(0.1f);
		Assert.Contains("\"strength\"", replies[0]);

		Game.ServerDown(() => HttpResponse.sendByJava("userDatas/checkStrength.html", replies.Add, "userId=1"));
		Game.Tick(0.1f);
		Assert.Equal("error", replies[1]);
	}
}
