/*
 * Tests three ModeUIcontroller rules, each starting from prefs given to Start as key and value
 * pairs. They cover energy recovery when focus changes, the level at which the eighth mode slot
 * unlocks, and the energy that starting a game deducts, both from the classic taxi button and from
 * a mode slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>ModeUIcontroller's energy timing, eighth-slot unlock and game-start energy cost.</summary>
public class FaultTests : Harness
{
	[Fact]
	public void LosingFocusAndComingBackAtOnceGrantsNoEnergy()
	{
		// Two seconds past two periods: the tick SaveData keeps (now - 2 s) stays above its zero
		// clamp even just after the machine starts.
		Start(("energy", 10), ("energyDateTime", Ago(602)));
		// 602 s equals two full 300 s periods plus 2 s, so 10 energy becomes 12, and the time left
		// is about 300 - 2, which is why the range below is 296 to 298.
		Assert.Equal(12, Menu.AllEnergy);
		Do("focus off", "focus on", "focus off", "focus on");
		Assert.Equal(12, Menu.AllEnergy);
		Assert.Equal(12, PlayerPrefs.GetInt("energy"));
		Assert.InRange(Menu.energyRecoverTime, 296, 298);
	}

	[Fact]
	public void TheEighthSlotOpensAtItsOwnLevel()
	{
		Start();
		int[] exp = Menu.LevelExp;
		Host.Reset();
		// Experience equal to the sum of the first 12 thresholds gives level 13, which opens slot
		// 6 but not slot 7; the sum of 15 gives level 16, which opens slot 7 and saves its lock as
		// 0.
		Start(("experience", exp.Take(12).Sum()));
		Assert.Equal(13, Menu.GetLevelnum());
		Assert.Equal(0, Menu.gamemodeinf[6].isLock);
		Assert.Equal(1, Menu.gamemodeinf[7].isLock);
		Assert.Contains("label eight/DayTasklabel: level up to Lv.16", Screen());
		Host.Reset();
		Start(("experience", exp.Take(15).Sum()));
		Assert.Equal(0, Menu.gamemodeinf[7].isLock);
		Assert.Equal(0, PlayerPrefs.GetInt("taskisLock7"));
	}

	[Fact]
	public void StartingAGameSpendsItsEnergy()
	{
		Start(Played);
		Do("click classicmodeBtn", "wait 1", "click taxibtn");
		Assert.Equal(17, PlayerPrefs.GetInt("energy"));

		Host.Reset();
		Loading.loadlevel = 1;
		ModeUIcontroller.showUI = 1;
		// The energy pair is appended after Played's pairs so that the slot run below starts from
		// a full 20.
		Start(Played.Append(("energy", 20)).ToArray());
		int need = Menu.gamemodeinf[0].needenergy;
		Do("click one", "wait 1", "click ColorBtn", "wait 1", "click ColorNextBtn", "wait 1");
		Assert.Equal(20 - need, PlayerPrefs.GetInt("energy"));
		Assert.Equal(0, GameController.taskindex);
		Assert.Equal(2, Host.CurrentScene);
	}
}
