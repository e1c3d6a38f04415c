/*
 * Pins down the rules behind the menu jobs with boundary and trace cases. It covers quest board
 * order and the refresh queue, level from experience, time away for the sale and energy, quality
 * tiers, daily task rotation, upgrade caps, car buy options and reward ads. Helpers build saved
 * values for open and done quest slots, and Restart resets the host before each new start. TopDown
 * reads the board order from the slots' heights.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, related cases grouped.</summary>
public class RuleTests : Harness
{
	/// <summary>
	/// Uses DateTime ticks rather than the tick count, matching how the sale start time is saved.
	/// </summary>
	static string HoursAgo(int hours) => (DateTime.Now.Ticks - TimeSpan.FromHours(hours).Ticks).ToString();

	/// <summary>
	/// Experience needed to reach a level is the sum of the steps below it: level 3 needs
	/// LevelExp[0] + LevelExp[1].
	/// </summary>
	static int ExpFor(int level) => Menu.LevelExp.Take(level - 1).Sum();

	static bool Active(string name) => Host.Objects.Any(o => o.name == name && o.activeInHierarchy);

	/// <summary>
	/// Saves each given slot as unlocked.
	/// </summary>
	static (string, object)[] Open(params int[] slots) => slots.Select(i => ("taskisLock" + i, (object)0)).ToArray();

	/// <summary>
	/// Saves each slot as complete, with its place in the refresh queue; a lower place refreshes
	/// first.
	/// </summary>
	static (string, object)[] Done(params (int slot, int order)[] done) => done.SelectMany(d => new[] { ("taskisComplete" + d.slot, (object)1), ("taskdaojishi" + d.slot, (object)d.order) }).ToArray();

	void Restart(params (string, object)[] saved)
	{
		Host.Reset();
		Start(saved);
	}

	/// <summary>
	/// Slot numbers listed from the highest position on the board to the lowest.
	/// </summary>
	int[] TopDown() => Enumerable.Range(0, 8).OrderByDescending(i => Menu.DayTask[i].transform.localPosition.y).ToArray();

	[Fact]
	public void QuestBoardSortsOpenThenDoneByOrderThenLockedOnTheSlotsOwnPlaces()
	{
		ModeUIcontroller.showUI = 1;
		// Slots 0 to 4 are open and 1 and 3 are done, with 3 queued ahead (place 2 before 5). The
		// next place to hand out is 6, and the head of the queue started 10 s ago.
		Start(Played.Concat(Open(0, 1, 2, 3, 4)).Concat(Done((1, 5), (3, 2))).Append(("daojishiNUM", 6)).Append(("StartCompleteTime", Ago(10))).ToArray());
		float[] places = Enumerable.Range(0, 8).Select(i => 280f - 80 * i).ToArray();
		Do("wait 1");
		// Open slots come first in slot order, then done ones by queue place, then locked ones;
		// each takes a fixed row 80 apart from 280 down.
		Assert.Equal(new[] { 0, 2, 4, 3, 1, 5, 6, 7 }, TopDown());
		Assert.Equal(places, TopDown().Select(i => Menu.DayTask[i].transform.localPosition.y));
		Assert.Equal(new[] { 3, 1 }, Menu.daojishiList);
		string screen = Screen();
		// Slot 3, button four, is at the head of the queue and counting down from 4:50. Slot 1
		// waits behind it.
		Assert.Contains("label four/DayTasklabel: next task  4:", screen);
		Assert.Contains("label two/DayTasklabel: Waiting for task refresh", screen);

		// delete3 gives up slot 2, which gets queue place 6; the next place becomes 7, and the
		// slot moves behind 3 and 1.
		Do("click delete3", "click okbtn", "wait 1");
		Assert.Equal(new[] { 0, 4, 3, 1, 2, 5, 6, 7 }, TopDown());
		Assert.Equal(places, TopDown().Select(i => Menu.DayTask[i].transform.localPosition.y));
		Assert.Equal(new[] { 3, 1, 2 }, Menu.daojishiList);
		Assert.Equal(6, PlayerPrefs.GetInt("taskdaojishi2"));
		Assert.Equal(7, PlayerPrefs.GetInt("daojishiNUM"));
	}

	[Fact]
	public void LevelComesFromExperienceUpToTheCap()
	{
		Start();
		int[] steps = Menu.LevelExp;
		// The result is (level, experience into that level): one point short of steps[0] stays at
		// level 1, and steps[0] exactly reaches level 2.
		Assert.Equal(new Vector2(1, 0), Menu.GetLevelExp(0));
		Assert.Equal(new Vector2(1, steps[0] - 1), Menu.GetLevelExp(steps[0] - 1));
		Assert.Equal(new Vector2(2, 0), Menu.GetLevelExp(steps[0]));
		Assert.Equal(new Vector2(3, 10), Menu.GetLevelExp(steps[0] + steps[1] + 10));
		// The steps run out at level 25; any experience past their sum stays at (25, 0).
		Assert.Equal(new Vector2(24, steps[23] - 1), Menu.GetLevelExp(steps.Sum() - 1));
		Assert.Equal(new Vector2(25, 0), Menu.GetLevelExp(steps.Sum()));
		Assert.Equal(new Vector2(25, 0), Menu.GetLevelExp(steps.Sum() * 2));

		Restart(("experience", steps.Sum() + 50));
		Assert.Contains("ExprienceLabel: Lv.25", Screen());
		// At the top level the bar is full. Halfway through steps[1], the bar at level 2 is half
		// full.
		Assert.Equal(1f, Menu.ExprienceProgressbar.fillAmount);
		Restart(("experience", steps[0] + steps[1] / 2));
		Assert.Contains("ExprienceLabel: Lv.2", Screen());
		Assert.Equal(0.5f, Menu.ExprienceProgressbar.fillAmount, 2);
	}

	[Fact]
	public void TimeAwayEndsOrRunsTheSaleAndRefillsEnergy()
	{
		// A sale started 49 hours ago is over at start-up, so the sale marker and label are off.
		// 700 s away gives two energy (600 s) with 200 s left toward the next.
		Start(("salestarttime", HoursAgo(49)), ("energy", 10), ("energyDateTime", Ago(700)));
		Assert.Equal(0, PlayerPrefs.GetInt("isshowsale", 1));
		Assert.False(Menu.miansalesprite.enabled);
		Assert.False(Menu.mainsalelabel.enabled);
		Assert.Equal(12, PlayerPrefs.GetInt("energy"));
		// The range and the pattern allow for a second or two passing during the run.
		Assert.InRange(Menu.energyRecoverTime, 198, 200);
		Do("click BuyenergyBtn");
		string screen = Screen();
		Assert.Contains("EnergyLabel: 12/20", screen);
		Assert.Matches("next energy! 3:(20|19|18)", screen);

		// A sale started 47 hours ago is still running with about an hour left. Energy 19 plus two
		// points stops at the 20 cap.
		Restart(("isshowsale", 1), ("salestarttime", HoursAgo(47)), ("energy", 19), ("energyDateTime", Ago(700)));
		Do("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("isshowsale"));
		Assert.True(Menu.miansalesprite.enabled);
		Assert.Matches(@"mainsalelabel: 0:59:5\d", Screen());
		Assert.Equal(20, Menu.AllEnergy);
		Assert.Equal(20, PlayerPrefs.GetInt("energy"));
	}

	[Fact]
	public void TimeAwayRefreshesQueuedTasksAndAFinishedOneJoinsTheQueue()
	{
		ModeUIcontroller.showUI = 1;
		// Slots 3, 1 and 2 are queued in that order. Next place 3, and slot 0 is saved as the
		// just-finished task.
		var queued = Open(0, 1, 2, 3).Concat(Done((3, 0), (1, 1), (2, 2))).Append(("daojishiNUM", 3)).Append(("FinishTaskNum", 0));
		// 700 s away: 300 refreshes slot 3, 300 more refreshes slot 1, and the remaining 100
		// leaves slot 2 with 200 s.
		Start(queued.Append(("StartCompleteTime", Ago(700))).ToArray());
		Assert.Equal(0, Menu.gamemodeinf[3].isComplete);
		Assert.Equal(0, Menu.gamemodeinf[1].isComplete);
		Assert.Equal(new[] { 2, 0 }, Menu.daojishiList);
		Assert.InRange(Menu.taskstarttime, 198, 200);
		Assert.Matches("label three/DayTasklabel: next task  3:(20|19|18)", Screen());
		// The finished slot 0 takes queue place 3 behind slot 2. The next place goes to 4, and
		// FinishTaskNum is cleared to -1.
		Assert.Equal(3, PlayerPrefs.GetInt("taskdaojishi0"));
		Assert.Equal(4, PlayerPrefs.GetInt("daojishiNUM"));
		Assert.Equal(-1, PlayerPrefs.GetInt("FinishTaskNum"));
		Assert.Equal(0, PlayerPrefs.GetInt("taskisComplete1"));
		// Coming back again soon after counts only the time since the last read.
		Do("focus off", "focus on");
		Assert.Equal(new[] { 2, 0 }, Menu.daojishiList);
		Assert.InRange(Menu.taskstarttime, 198, 200);

		// 900 s refreshes all three queued slots, so slot 0 alone is left with a full 300 s.
		Restart(queued.Append(("StartCompleteTime", Ago(900))).ToArray());
		Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal(0, Menu.gamemodeinf[i].isComplete));
		Assert.Equal(new[] { 0 }, Menu.daojishiList);
		Assert.Equal(300, Menu.taskstarttime);
	}

	[Fact]
	public void QualityTierFollowsScreenAndMemory()
	{
		// Clearing hasInit makes CurrentQuality work the tier out again, and the preset
		// antiAliasing and shader LOD show what the new tier writes.
		Quality Tier(int w, int h, int memory, int graphics)
		{
			GlobalInf.hasInit = false;
			UnityEngine.Screen.width = w;
			UnityEngine.Screen.height = h;
			SystemInfo.systemMemorySize = memory;
			SystemInfo.graphicsMemorySize = graphics;
			QualitySettings.antiAliasing = 2;
			Shader.globalMaximumLOD = 0;
			return GlobalInf.CurrentQuality;
		}
		// Each pair of cases sits on one side of a threshold: at 320x240 system memory 349 against
		// 350, graphics memory 139 against 140.
		Assert.Equal(Quality.Worst, Tier(320, 240, 349, 200));
		Assert.Equal(Quality.Worst, Tier(320, 240, 400, 139));
		Assert.Equal(Quality.Low, Tier(320, 240, 350, 140));
		Assert.Equal(Quality.Worst, Tier(480, 320, 1024, 64));
		Assert.Equal(Quality.Low, Tier(480, 320, 256, 256));
		Assert.Equal(Quality.Medium, Tier(481, 320, 257, 256));
		Assert.Equal(Quality.Worst, Tier(1280, 720, 128, 128));
		Assert.Equal(Quality.Low, Tier(1280, 720, 129, 128));
		// Low sets the shader LOD to 201 and turns antialiasing off. Medium sets 301 and leaves it
		// at 2.
		Assert.Equal(Quality.Low, Tier(800, 480, 256, 256));
		Assert.Equal(201, Shader.globalMaximumLOD);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.Equal(Quality.Medium, Tier(800, 480, 257, 256));
		Assert.Equal(301, Shader.globalMaximumLOD);
		Assert.Equal(2, QualitySettings.antiAliasing);
		Assert.Equal(Quality.Medium, Tier(1280, 720, 1000, 500));
		Assert.Equal(Quality.High, Tier(1280, 720, 1001, 500));
		Assert.Equal(301, Shader.globalMaximumLOD);
		// Changing the screen without clearing hasInit leaves the tier as it was worked out
		// before.
		UnityEngine.Screen.width = 1;
		Assert.Equal(Quality.High, GlobalInf.CurrentQuality);
	}

	[Fact]
	public void NewDayTasksTakeTheNextModeSkippingLockedOnesAndWrapping()
	{
		int yesterday = Platform.getintervaldays() - 1;
		// The saved day is yesterday, so start-up runs the new-day step: the claimed rewards are
		// cleared, the day count moves on and the task picks are replaced.
		Start(("intervaldaysnum", yesterday), ("EverydayTask0dtm", 4), ("EverydayTask1dtm", 7), ("dailyisComplete0", 1), ("dailyisComplete2", 1));
		popupUIController daily = popupUIController.instance;
		// At level 1 both picks come back as mode 0, shown as the 2000 and 4000 m driving tasks.
		Assert.Equal(new[] { 0, 0 }, daily.everydaytask.Select(t => t.dtm));
		Assert.Equal(new[] { 0, 0, 0 }, daily.isclaimreward);
		Assert.Equal(yesterday + 1, PlayerPrefs.GetInt("intervaldaysnum"));
		Assert.Equal(0, PlayerPrefs.GetInt("EverydayTask1dtm", -1));
		Do("click DailyBonusBtn");
		Assert.Contains("Driving 2000 M,in the game", Screen());
		Assert.Contains("Driving 4000 M,in the game", Screen());

		int exp = ExpFor(4);
		// At level 4, mode 4 moves on to 5 and mode 6 to 7; the new pick is saved.
		Restart(("intervaldaysnum", yesterday), ("EverydayTask0dtm", 4), ("EverydayTask1dtm", 6), ("experience", exp));
		Assert.Equal(new[] { 5, 7 }, popupUIController.instance.everydaytask.Select(t => t.dtm));
		Assert.Equal(7, PlayerPrefs.GetInt("EverydayTask1dtm"));
	}

	[Fact]
	public void UpgradesStopAtSelfmax()
	{
		// The first start is only needed to read car 0's stat data for the saved values below.
		Start();
		var stats = Menu.cardata[0].attaingeldata;
		Restart(Played.Concat(new (string, object)[]
		{
			("MoneyAmount", 5000), ("DiamondNum", 50), ("car0maxspeed", stats[0].selfmax), ("car0speedlv", 4),
			("car0acc", stats[1].selfmax), ("car0acclv", 1), ("car0steerangle", stats[2].selfmax), ("car0steeranglelv", 2),
		}).ToArray());
		Do("click GaregeBtn", "wait 1", "click topspeedUpBtn");
		Assert.Contains("content_speed: The MAX", Screen());
		Assert.False(Active("buy_speedbtn"));
		// Calling the buy handler directly, past the hidden button, still leaves the capped speed
		// and its level unchanged.
		Menu.OnClickupspeedBtn(null);
		Assert.Equal((stats[0].selfmax, 4), (Menu.carinfo[0].maxspeed, Menu.carinfo[0].speedlv));

		// Acceleration and steering are capped too. Their buys change neither stats nor levels,
		// and no money or diamonds are spent.
		Do("click close_speedbtn", "click accUpBtn", "click buy_accbtn", "click close_accbtn", "click steerUpBtn", "click buy_steerbtn");
		Assert.Equal(MAINUISTATE.UPGRADEUI_steer, Menu.curmainuistate);
		Assert.Equal((stats[1].selfmax, 1), (Menu.carinfo[0].acc, Menu.carinfo[0].acclv));
		Assert.Equal((stats[2].selfmax, 2), (Menu.carinfo[0].steerangle, Menu.carinfo[0].steeranglelv));
		Assert.Equal((5000, 50), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));
		string screen = Screen();
		Assert.Contains("MoneyLabel: 5,000", screen);
		Assert.Contains("DiamondLabel: 50", screen);
	}

	[Fact]
	public void CarsAreBoughtByBuytypeAndLevelAndTheSaleCarAtTheSalePrice()
	{
		// The first start is only needed to work out the experience for level 3.
		Start();
		int level3 = ExpFor(3);
		Restart(Played.Concat(new (string, object)[] { ("experience", level3), ("MoneyAmount", 10000), ("DiamondNum", 500) }).ToArray());
		CarPrice[] price = Menu.carprice;
		// Car 1 offers only money. Car 2 offers money and diamonds; car 4 offers diamonds behind a
		// level lock; car 5 offers diamonds alone.
		Assert.Equal((1, 3, 2, 3, 2), (price[1].buytype, price[2].buytype, price[3].buytype, price[4].buytype, price[5].buytype));
		Assert.Equal(3, price[2].unlocklevel);
		Assert.True(price[4].unlocklevel > 3);
		(bool, bool, bool, bool) Buttons() => (Active("MoneyBuyBtn"), Active("DiamondBuyBtn"), Active("SaleBuyBtn"), Active("uilockflag"));

		Do("click GaregeBtn", "wait 1", "click NextBtn");
		Assert.Equal((true, false, false, false), Buttons());

		Do("wait 1", "click NextBtn");
		Assert.Equal((true, true, false, false), Buttons());
		Do("click MoneyBuyBtn", "click okbtn");
		Assert.Equal(0, PlayerPrefs.GetInt("car2isLock"));
		Assert.Equal((10000 - price[2].coin, 500), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));

		Do("wait 1", "click NextBtn");
		// Car 3 is the sale car and offers only the sale button. Its price in the popup is below
		// the full gem price, and buying it ends the sale.
		Assert.Equal((false, false, true, false), Buttons());
		Do("click SaleBuyBtn");
		int sale = int.Parse(Find<UILabel>("midnum").text);
		Assert.True(sale < price[3].gem);
		Do("click okbtn");
		Assert.Equal(0, PlayerPrefs.GetInt("car3isLock"));
		Assert.Equal(500 - sale, PlayerPrefs.GetInt("DiamondNum"));
		Assert.Equal(0, PlayerPrefs.GetInt("isshowsale"));
		Assert.False(Menu.miansalesprite.enabled);

		Do("wait 1", "click NextBtn");
		// Car 4 needs a higher level than 3, so it shows the lock flag and its level.
		Assert.Equal((false, true, false, true), Buttons());
		Assert.Contains("uilocklabel: Unlocked at level " + price[4].unlocklevel, Screen());

		Do("wait 1", "click NextBtn");
		Assert.Equal((false, true, false, false), Buttons());
		Do("click DiamondBuyBtn", "click okbtn");
		Assert.Equal(0, PlayerPrefs.GetInt("car5isLock"));
		Assert.Equal(500 - sale - price[5].gem, PlayerPrefs.GetInt("DiamondNum"));
		Assert.Equal(10000 - price[2].coin, PlayerPrefs.GetInt("MoneyAmount"));
	}

	[Fact]
	public void RewardAdsPayByTheirIdAndUnpaidPacksPayNothing()
	{
		Start(Played.Concat(new (string, object)[] { ("MoneyAmount", 0), ("DiamondNum", 0) }).ToArray());
		// With no money, the paint popup offers a coins ad; yes plays ad type Coins and pays 300.
		// The dearer colour5 needs diamonds, so its ad pays 2 and the paint screen stays open.
		Do("click GaregeBtn", "wait 1", "click ColorBtn", "wait 1", "click color2", "click pointoutyesbtn");
		Assert.Contains("[ad] reward ad " + (int)FreeAdType.Coins + " played", output.ToString());
		Assert.Equal((300, 0), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));
		Do("click color5", "click pointoutyesbtn");
		Assert.Contains("[ad] reward ad " + (int)FreeAdType.Diamond + " played", output.ToString());
		Assert.Equal((300, 2), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));
		Assert.Equal(MAINUISTATE.PAINTUI, Menu.curmainuistate);

		// Tile 5 sends pack 5 from the money window and 11 from the diamond window, six higher as
		// with tile 0, and no billing answer means nothing is paid.
		Do("click popbuymoneywin/buysprite5", "click popbuydiamondwin/buysprite5", "wait 1");
		Assert.Equal(new[] { 5, 11 }, Platform.BillingRequests);
		Assert.Equal((300, 2), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));
		string screen = Screen();
		Assert.Contains("MoneyLabel: 300", screen);
		Assert.Contains("DiamondLabel: 2", screen);
	}
}
