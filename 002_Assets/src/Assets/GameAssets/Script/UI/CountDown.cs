// Strength refill timer (on GameMain.countDownCtrl): below the ceiling, one point every 180 s, sends "count_down" {seconds left, strength} each second.
using UnityEngine;
using System;
using LitJson;

public class CountDown : MonoBehaviour {

	const int PERIOD = 180;

	User user;
	bool counting;
	int secondsLeft = PERIOD;
	float timer;

	// user为null时使用存档中的用户
	public void startTime(User user)
	{
		if(user == null)
		{
			user = (MainFacade.instance.RetrieveProxy(MainData.NAME) as MainData).user;
		}
		bool sameUser = user == this.user;
		this.user = user;

		if(user.strength >= user.strength_ceiling)
		{
			stopAtCeiling();
			return;
		}

		if(!counting || !sameUser)
		{
			// 离线期间恢复的体力
			int elapsed = secondsSince(user.strength_time);
			int points = elapsed / PERIOD;
			int canAdd = user.strength_ceiling - user.strength;
			if(points >= canAdd)
			{
				user.strength += canAdd;
				stopAtCeiling();
				return;
			}
			user.strength += points;
			user.strength_time = DateTime.Now.AddSeconds(-(elapsed % PERIOD)).ToString();
			secondsLeft = PERIOD - elapsed % PERIOD;
			timer = 0;
			counting = true;
		}
		save();
		MainFacade.instance.SendNotification("count_down", new object[]{secondsLeft, user.strength});
	}

	void Update()
	{
		timer += Time.deltaTime;
		if(timer < 1f)
		{
			return;
		}
		int ticks = (int)timer;
		timer -= ticks;

		if(user == null)
		{
			startTime(null);
			return;
		}
		if(!counting)
		{
			if(user.strength >= user.strength_ceiling)
			{
				// 满体力时保持起算时间为当前
				user.strength_time = DateTime.Now.ToString();
			}
			else
			{
				startTime(user);
			}
			return;
		}
		for(int i = 0; i < ticks && counting; i++)
		{
			tick();
		}
	}

	void tick()
	{
		if(user.strength >= user.strength_ceiling)
		{
			stopAtCeiling();
			return;
		}
		secondsLeft--;
		if(secondsLeft <= 0)
		{
			user.strength++;
			user.strength_time = DateTime.Now.ToString();
			secondsLeft = PERIOD;
			save();
			if(user.strength >= user.strength_ceiling)
			{
				counting = false;
			}
		}
		MainFacade.instance.SendNotification("count_down", new object[]{secondsLeft, user.strength});
	}

	void stopAtCeiling()
	{
		counting = false;
		secondsLeft = PERIOD;
		user.strength_time = DateTime.Now.ToString();
		save();
		MainFacade.instance.SendNotification("count_down", new object[]{PERIOD, user.strength});
	}

	int secondsSince(string time)
	{
		DateTime from;
		if(string.IsNullOrEmpty(time) || !DateTime.TryParse(time, out from))
		{
			return 0;
		}
		double seconds = (DateTime.Now - from).TotalSeconds;
		return seconds > 0 ? (int)Math.Min(seconds, int.MaxValue) : 0;
	}

	void save()
	{
		PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
	}
}
