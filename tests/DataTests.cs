/*
 * Checks the game's save and load path through ModeUIcontroller, popupUIController and
 * taskdatacontroller. Each test first calls the harness's Start, which brings up the menu scene
 * with Menu and the singleton instances ready. One test saves, resets the host, re-reads the prefs
 * file and compares against snapshots. The others check the fresh-install values, the level limit
 * on random task draws, and the car, level and task tables against SceneData.json and fixed
 * bounds.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>The saved state, the fresh install, the task draw and the data file's figures.</summary>
public class DataTests : Harness
{
	/// <summary>
	/// Parses SceneData.json from Resources.Folder afresh on every call and returns one field of
	/// one type's entry, so expected figures follow the data file instead of being written into the
	/// test.
	/// </summary>
	static JsonElement Data(string type, string field) =>
		JsonDocument.Parse(File.ReadAllText(Path.Combine(Resources.Folder, "SceneData.json"))).RootElement.GetProperty(type).GetProperty(field);

	[Fact]
	public void WhatIsSavedIsReadBackAfterARestart()
	{
		Start(Played);
		Do("wait 1");
		ModeUIcontroller m = Menu;
		m.moneyadd(123);
		m.diamondadd(4);
		m.AllEnergy = 15;
		// Each group of changes is followed by its own save call (SaveData, SaveDayTask,
		// saveCarinfo, savecolorinfo, savedailytask) before the restart, so every save path is
		// covered.
		m.SaveData();
		m.gamemodeinf[0] = new GameModeInf { isLock = 0, tasklistindex = 11, rgm = GAMEMODE.UBER, modename = "Passenger", needenergy = 4, time = 2, level = 1 };
		m.gamemodeinf[5].isLock = 0;
		m.SaveDayTask();
		m.carinfo[2] = new CarAttribute { maxspeed = 75, acc = 210, steerangle = 12, speedlv = 1, acclv = 1, steeranglelv = 1, isLock = 0 };
		m.saveCarinfo();
		m.colorinfo[1].colorLock[3] = 0;
		m.colorinfo[1].currentColor = 3;
		m.savecolorinfo();
		popupUIController p = popupUIController.instance;
		p.everydaytask[1] = new OnedayTask { dtm = 3, taskAmount = 4, rewardAmount = 2, iscomplete = 1 };
		p.isclaimreward[0] = 1;
		p.savedailytask();
		// Snapshots are copied with ToArray before the reset, including each colorLock array, so
		// the later comparison is against the values as they were, not against objects the restart
		// may replace.
		string wallet = m.MoneyLabel.text + " " + m.DiamondLabel.text;
		GameModeInf[] slots = m.gamemodeinf.ToArray();
		CarAttribute[] cars = m.carinfo.ToArray();
		int[][] colours = m.colorinfo.Select(c => c.colorLock.ToArray()).ToArray();

		Host.Reset();
		// Assigning FilePath to itself runs its setter, which reloads the store from the JSON
		// file, so the checks below read what was written to disk and not the in-memory store.
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Start();
		Assert.Equal(wallet, Menu.MoneyLabel.text + " " + Menu.DiamondLabel.text);
		Assert.Equal(15, Menu.AllEnergy);
		Assert.Equal(slots, Menu.gamemodeinf);
		Assert.Equal(cars, Menu.carinfo);
		Assert.Equal(colours, Menu.colorinfo.Select(c => c.colorLock));
		Assert.Equal(3, Menu.colorinfo[1].currentColor);
		Assert.Equal(p.everydaytask, popupUIController.instance.everydaytask);
		// Only entry 0 was set to 1 before saving, so the other two must come back as 0.
		Assert.Equal(new[] { 1, 0, 0 }, popupUIController.instance.isclaimreward);
	}

	[Fact]
	public void AFreshInstallReadsTheStartingValues()
	{
		Start();
		string screen = Screen();
		Assert.Contains("EnergyLabel: 20/20", screen);
		// The money label shows the amount formatted with N0, which adds the current culture's
		// group separators, while the diamond label shows the plain number.
		Assert.Contains("MoneyLabel: " + Data("PlayerPrefsController", "MoneyAmount").GetInt32().ToString("N0"), screen);
		Assert.Contains("DiamondLabel: " + Data("PlayerPrefsController", "DiamondNum").GetInt32(), screen);
		Assert.Contains("ExprienceLabel: Lv.1", screen);
		Assert.Equal((1, 1, 1, 1, 1), (Menu.musicstate, Menu.sfxstate, Menu.firsttime, Menu.ModeFirsttime, Menu.isshowsale));
		Assert.True(GlobalInf.ismusic && GlobalInf.issfx);
		Assert.NotEqual("", PlayerPrefs.GetString("salestarttime"));
		Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 1, 1 }, Menu.carinfo.Select(c => c.isLock));
		Assert.All(Menu.colorinfo, c => Assert.Equal(new[] { 0, 1, 1, 1, 1, 1 }, c.colorLock));
		Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 1, 1 }, Menu.gamemodeinf.Select(t => t.isLock));
		Assert.All(Menu.gamemodeinf, t =>
		{
			Assert.Equal(0, t.isComplete);
			// A slot's energy cost must equal its task's energy, and its level is tasklistindex %
			// 5; for example, index 11 gives level 1, as in the slot written in the first test.
			Assert.Equal(taskdatacontroller.instance.tasktextdata[t.tasklistindex].energy, t.needenergy);
			Assert.Equal(t.tasklistindex % 5, t.level);
			Assert.NotEmpty(t.modename);
		});
	}

	[Fact]
	public void ADrawNeverGoesAboveTheLevel()
	{
		Start();
		tasktextinfo[] tasks = taskdatacontroller.instance.tasktextdata;
		// Draws runs produceOneTask 600 times and returns the distinct results in order. With that
		// many draws, every index allowed at a level is very likely to appear, so the exact-set
		// checks for level 1 ({0, 5, 10}) and level 25 (all 15 tasks) hold in practice.
		int[] Draws(int level) => Enumerable.Range(0, 600).Select(_ => taskdatacontroller.instance.produceOneTask(level)).Distinct().OrderBy(i => i).ToArray();
		Assert.Equal(new[] { 0, 5, 10 }, Draws(1));
		Assert.All(Draws(3), i => Assert.True(tasks[i].unlocklevel <= 3));
		Assert.Contains(1, Draws(3));
		Assert.Equal(Enumerable.Range(0, 15), Draws(25));
	}

	[Fact]
	public void TheDataFileFitsTheCodesRules()
	{
		Start();
		Assert.Equal(8, Menu.cardata.Length);
		Assert.Equal(8, Menu.carprice.Length);
		Assert.All(Menu.carcolorsdata, c => Assert.Equal((6, 6), (c.carcolors.Length, c.colorprice.Length)));
		(int lo, int hi)[] bars = { (40, 120), (100, 350), (8, 20) };
		// The bars give inclusive bounds for maxspeed, acc and steerangle, in the order of stat
		// below.
		for (int car = 0; car < 8; car++)
		{
			CarAttribute start = Menu.carinfo[car];
			int[] stat = { start.maxspeed, start.acc, start.steerangle };
			for (int s = 0; s < 3; s++)
			{
				singledata d = Menu.cardata[car].attaingeldata[s];
				pricelvdata price = Menu.cardata[car].uppricedata[s];
				// A stat's top value is its starting value plus four upgrade steps of addnum; for
				// example, a start of 75 with addnum 5 needs selfmax 95.
				Assert.Equal(d.selfmax, stat[s] + 4 * d.addnum);
				Assert.InRange(stat[s], bars[s].lo, bars[s].hi);
				Assert.InRange(d.selfmax, bars[s].lo, bars[s].hi);
				Assert.Equal((4, 4, 4), (price.buytype.Length, price.coin.Length, price.gem.Length));
			}
		}
		Assert.Equal(24, Menu.LevelExp.Length);
		// Zip with Skip(1) pairs each threshold with the next one, so the table must be strictly
		// increasing.
		Assert.True(Menu.LevelExp.Zip(Menu.LevelExp.Skip(1)).All(p => p.First < p.Second));
		Assert.Equal(1, Menu.carinfo[3].isLock);
		Assert.Equal(8, Menu.unlockspend.Length);
		Assert.Equal(15, taskdatacontroller.instance.tasktextdata.Length);
	}
}
