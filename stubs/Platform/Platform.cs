// Stand-in for the game's native platform bridge (ads, billing, notifications, analytics), written for this project.
// Every call prints a line to Host.Out; the store answers unpaid, so nothing ever pays a pack.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Platform
{
	public static string[] notification =
	{
		"Your energy is full. Time to drive!",
		"Your daily reward is waiting.",
		"Passengers are waiting for you. Come back and drive!",
	};

	// Pack sizes by billing id: 0-5 coins, 6-11 diamonds.
	public static int[] COINS_ADD = { 1000, 3000, 6000, 12000, 30000, 60000, 10, 30, 60, 120, 300, 600 };

	// The stand-in's own state, readable by tests and the example.
	public static List<(int id, int type, int delaySeconds, string key, string text)> Notifications { get; } =
		new List<(int, int, int, string, string)>();
	public static List<int> BillingRequests { get; } = new List<int>();
	public static bool FeatureViewShowing { get; private set; }
	public static int DayOffset { get; set; }

	static bool fullScreenSmallShowing;
	static readonly DateTime DayZero = new DateTime(2020, 1, 1);

	static void Print(string line) { Host.Out.WriteLine(line); }

	public static void setNotification(int id, int type, int delaySeconds, string key, string text)
	{
		Notifications.Add((id, type, delaySeconds, key, text));
		Print("[notify] set " + id + " " + key + " in " + delaySeconds + " s: " + text);
	}

	public static void cancleAllNotification()
	{
		Notifications.Clear();
		Print("[notify] cancel all");
	}

	public static bool isFullScreenSmallReady() { return true; }

	public static bool isFullScreenSmallShowing() { return fullScreenSmallShowing; }

	public static void showFullScreenSmallExit()
	{
		fullScreenSmallShowing = true;
		Print("[ad] full screen small (exit) shown");
	}

	public static void hideFullScreenSmall()
	{
		fullScreenSmallShowing = false;
		Print("[ad] full screen small hidden");
	}

	public static bool getAdFree() { return false; }

	public static void showFeatureView(FeatureViewPosType pos)
	{
		FeatureViewShowing = true;
		Print("[ad] feature view shown " + pos);
	}

	public static void hideFeatureView()
	{
		FeatureViewShowing = false;
		Print("[ad] feature view hidden");
	}

	public static void showMoreGames() { Print("[platform] more games"); }

	public static void quitGame() { Print("[platform] quit game"); }

	// Returns true: the request went to the store, which never pays, so callers credit nothing.
	public static bool callBilling(int id)
	{
		BillingRequests.Add(id);
		Print("[billing] request id " + id + " (unpaid)");
		return true;
	}

	public static int getintervaldays()
	{
		return (int)(DateTime.Now.Date - DayZero).TotalDays + DayOffset;
	}

	// Counts the launch bonus once per day: "bonusday" = last day index taken, "bonusdays" = days counted.
	public static void SetBonusDay()
	{
		int today = getintervaldays();
		if (PlayerPrefs.GetInt("bonusday", int.MinValue) == today)
			return;
		PlayerPrefs.SetInt("bonusday", today);
		PlayerPrefs.SetInt("bonusdays", PlayerPrefs.GetInt("bonusdays", 0) + 1);
	}

	public static int GetBonusAlreadyGet() { return PlayerPrefs.GetInt("bonusdays", 0); }

	static void Event(string name, params int[] args)
	{
		Print("[analytics] " + name + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
	}

	public static void flurryEvent_quest(int mode, int level, int car) { Event("quest", mode, level, car); }
	public static void flurryEvent_free_taxi() { Event("free_taxi"); }
	public static void flurryEvent_free_free() { Event("free_free"); }
	public static void flurryEvent_pay_car(int car, int type) { Event("pay_car", car, type); }
	public static void flurryEvent_pay_car_att(int car, int att, int level) { Event("pay_car_att", car, att, level); }
	public static void flurryEvent_pay_car_color(int car, int color) { Event("pay_car_color", car, color); }
	public static void flurryEvent_pay_timeoffer() { Event("pay_timeoffer"); }
	public static void flurryEvent_daily(int days) { Event("daily", days); }
	public static void flurryEvent_daily_task(int task) { Event("daily_task", task); }
}
