/*
 * Drives whole menu jobs end to end. Each test seeds PlayerPrefs through Start, then sends click,
 * drag, wait, key and focus commands through Do. It then checks the printed screen text, the menu
 * controller's fields and the saved prefs. Restart begins a second run on whatever prefs the
 * earlier steps left, so later parts of a test build on earlier buys and spending. Waits are
 * counted in seconds, which is how a test crosses the five-minute energy and quest clocks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a menu job, through the scenes as the example builds them.</summary>
public class MenuJobTests : Harness
{
	/// <summary>
	/// Played comes first and Start saves the entries in order, so an extra value given here for
	/// the same key overwrites the one from Played.
	/// </summary>
	static (string, object)[] And(params (string, object)[] saved) => Played.Concat(saved).ToArray();

	/// <summary>
	/// Reads the object's own active flag, not activeInHierarchy, so a popup counts as shown even
	/// while a parent is hidden.
	/// </summary>
	static bool Shown(Component c) => c.gameObject.activeSelf;

	/// <summary>A new run of the app on the PlayerPrefs the test has left: the statics start over.</summary>
	void Restart(params (string, object)[] saved)
	{
		// The harness constructor sets these statics only once per test, so a second run has to
		// put them back itself. PlayerPrefs are kept, and the new values are saved over them.
		Loading.loadlevel = 1;
		ModeUIcontroller.showUI = 0;
		Start(saved);
	}

	[Fact]
	public void StartUpShowsTheSavedWalletAndLevel()
	{
		// Ago(1) makes the energy clock only a second old, so no energy has come back yet and the
		// label shows the saved 12. The money label is expected with a thousands separator.
		Start(("energy", 12), ("energyDateTime", Ago(1)), ("MoneyAmount", 1234), ("DiamondNum", 7), ("experience", 150));
		string screen = Screen();
		Assert.Contains("EnergyLabel: 12/20", screen);
		Assert.Contains("MoneyLabel: 1,234", screen);
		Assert.Contains("DiamondLabel: 7", screen);
		Assert.Contains("ExprienceLabel: Lv." + Menu.GetLevelnum(), screen);
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);
		Assert.True(Menu.mainUI.gameObject.activeInHierarchy);
		Assert.False(Menu.loadingUI.activeSelf);
	}

	[Fact]
	public void EnergyRecoversInTheMenuAndFillsForDiamonds()
	{
		// Ten diamonds with energy at 12 sets up both a clock trace and a refill that can be paid
		// for.
		Start(("energy", 12), ("DiamondNum", 10), ("energyDateTime", Ago(1)));
		Do("click BuyenergyBtn");
		// The clock was started a second ago, so one point of energy comes back after five
		// minutes: 5:00 minus 1 s shows 4:59.
		Assert.Contains("energyContentText: next energy! 4:59", Screen());
		// Waiting 310 s crosses the 300 s left, so energy goes from 12 to 13 and is saved.
		Do("wait 310");
		Assert.Contains("EnergyLabel: 13/20", Screen());
		Assert.Equal(13, PlayerPrefs.GetInt("energy"));
		Do("click buyenergybtn");
		Assert.Contains("EnergyLabel: 20/20", Screen());
		// Filling to 20/20 cost 7 diamonds here, leaving 3.
		Assert.Equal((20, 10 - 7), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("DiamondNum")));

		// The 3 diamonds left after the refill are still saved, and they are fewer than the 7 a
		// refill costs.
		Restart(("energy", 2), ("energyDateTime", Ago(1)));
		Do("click BuyenergyBtn", "click buyenergybtn");
		// With too few diamonds the refill does not happen; the menu moves to the diamond shop
		// state and raises the pointout popup, and both saved numbers stay as they were.
		Assert.Equal(MAINUISTATE.DIAMONDUI, Menu.curmainuistate);
		Assert.True(Shown(popupUIController.instance.poppointoutwin));
		Assert.Equal((2, 3), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("DiamondNum")));
	}

	[Fact]
	public void QuestBoardGivesUpRefreshesUnlocksAndStarts()
	{
		// showUI 1 makes the menu open on the quest board.
		ModeUIcontroller.showUI = 1;
		// Slot 0 is open on a played save, and 12 diamonds are enough to unlock slot 1 further
		// down.
		Start(And(("DiamondNum", 12)));
		// delete1 is slot 0's give-up button; it only asks, and the change comes after okbtn.
		Do("click delete1");
		Assert.Contains("contentText2: give up the task?", Screen());
		Do("click okbtn");
		Assert.Contains("one/DayTasklabel: next task  5:00", Screen());
		// Giving up marks slot 0 complete and puts it in the refresh queue with a fresh 5:00
		// countdown.
		Assert.Equal(new[] { 0 }, Menu.daojishiList);
		Assert.Equal(1, PlayerPrefs.GetInt("taskisComplete0"));
		// After 310 s the countdown has run out: the slot leaves the queue, is no longer complete,
		// and shows a level-1 quest again.
		Do("wait 310");
		Assert.Empty(Menu.daojishiList);
		Assert.Equal(0, PlayerPrefs.GetInt("taskisComplete0"));
		Assert.EndsWith("  Lv.1", Menu.DayTasklabel[0].text);

		// Clicking the locked second slot asks first; okbtn unlocks it and takes that slot's
		// unlockspend in diamonds.
		Do("click two", "click okbtn");
		Assert.Equal(0, PlayerPrefs.GetInt("taskisLock1"));
		Assert.Equal(12 - Menu.unlockspend[1], PlayerPrefs.GetInt("DiamondNum"));
		Assert.EndsWith("  Lv.1", Menu.DayTasklabel[1].text);

		// Starting a quest goes to the garage rather than straight into a game, and the quest
		// board is hidden.
		Do("click one", "wait 1");
		Assert.Equal(MAINUISTATE.GAREGEUI, Menu.curmainuistate);
		Assert.False(Shown(Menu.taskUI));
		Assert.True(Menu.ContinueBtn.gameObject.activeInHierarchy);
	}

	[Fact]
	public void DailyQuestButtonStartsTodaysQuest()
	{
		Start(Played);
		// Questbtn lives on the mode panel that classicmodeBtn opens, so the wait lets that panel
		// come up first.
		Do("click classicmodeBtn", "wait 1", "click Questbtn");
		// Loading the game runs through scene 0 before scene 2, and the switch to scene 2 only
		// happens on the next wait.
		Assert.Equal(0, Host.CurrentScene);
		Do("wait 1");
		Assert.Equal(2, Host.CurrentScene);
		// Played saved modefirsttime as 0, so the daily quest starts directly in TAKEOUT on task
		// and list index 0, driven by the first mode controller.
		Assert.Equal((GAMEMODE.TAKEOUT, 0, 0, 0), (GameController.gamemode, GameController.modefirsttime, GameController.taskindex, GameController.tasklistindex));
		Assert.Same(GameController.instance.modecontrollers[0], GameController.instance.curMode);
	}

	[Fact]
	public void GarageSwitchesCarsAndBuysLockedOnes()
	{
		Start(And(("MoneyAmount", 2500), ("experience", 250)));
		// LastBtn from car 0 wraps round to the last car; two NextBtn clicks then wrap to car 0
		// and on to car 1.
		Do("click GaregeBtn", "wait 1", "click LastBtn", "wait 1");
		Assert.Equal(Menu.Cars.Length - 1, Menu.currentCar);
		Do("click NextBtn", "wait 1", "click NextBtn", "wait 1");
		Assert.Equal(1, Menu.currentCar);
		Assert.Contains("uimoneyprice: " + Menu.carprice[1].coin, Screen());
		// The continue button stays hidden while the shown car is still locked.
		Assert.False(Menu.ContinueBtn.gameObject.activeInHierarchy);
		Do("click MoneyBuyBtn");
		Assert.Contains("contentText2: buy the car.", Screen());
		Do("click okbtn");
		Assert.Equal(0, PlayerPrefs.GetInt("car1isLock"));
		// 2500 coins cover car 1. Its price is taken off, it is saved as unlocked, and it can be
		// driven.
		Assert.Equal(2500 - Menu.carprice[1].coin, PlayerPrefs.GetInt("MoneyAmount"));
		Assert.True(Menu.ContinueBtn.gameObject.activeInHierarchy);

		// The money left does not cover car 2, so buying opens the money shop popup. Reading
		// car2isLock with a default of 1 tells a saved lock apart from a missing key.
		Do("click NextBtn", "wait 1", "click MoneyBuyBtn", "click okbtn");
		Assert.Equal(MAINUISTATE.MONEYUI, Menu.curmainuistate);
		Assert.True(Shown(popupUIController.instance.poppointoutwin));
		Assert.Equal(1, PlayerPrefs.GetInt("car2isLock", 1));

		Do("click pointoutcancelbtn", "click NextBtn", "wait 1");
		// On a fresh run the sale has just started, so the next car offers only the sale button,
		// and its countdown starts at 47:59 with seconds still running.
		Assert.True(Menu.SaleBuyBtn.gameObject.activeInHierarchy);
		Assert.False(Menu.MoneyBuyBtn.gameObject.activeInHierarchy);
		Assert.Matches(@"garagesalelabel: 47:59:\d\d", Screen());
	}

	[Fact]
	public void SpeedUpgradesRaiseAndSaveTheStatUpToTheMax()
	{
		Start(And(("MoneyAmount", 2000)));
		Do("click GaregeBtn", "wait 1", "click topspeedUpBtn");
		// Each level adds the same addnum to the base speed, and the price is read from the coin
		// list by the level reached.
		int speed = Menu.carinfo[0].maxspeed, add = Menu.cardata[0].attaingeldata[0].addnum;
		int[] coins = Menu.cardata[0].uppricedata[0].coin;
		string screen = Screen();
		Assert.Contains("content_speed: " + speed + " + " + add + "km/h.", screen);
		Assert.Contains("buynum_speed: " + coins[0], screen);
		Do("click buy_speedbtn");
		Assert.Equal((speed + add, 1), (PlayerPrefs.GetInt("car0maxspeed"), PlayerPrefs.GetInt("car0speedlv")));
		Assert.Equal(2000 - coins[0], PlayerPrefs.GetInt("MoneyAmount"));
		// After one buy, the next price is the list's second entry.
		Assert.Contains("buynum_speed: " + coins[1], Screen());
		// Three more buys make four levels. Then the panel reads The MAX, the buy button is gone
		// and the speed is the base plus four steps.
		Do("click buy_speedbtn", "click buy_speedbtn", "click buy_speedbtn");
		Assert.Contains("content_speed: The MAX", Screen());
		Assert.False(Menu.buy_speedbtn.gameObject.activeInHierarchy);
		Assert.Equal((speed + 4 * add, 4), (PlayerPrefs.GetInt("car0maxspeed"), PlayerPrefs.GetInt("car0speedlv")));
	}

	[Fact]
	public void PaintBuysLockedColoursAndAppliesOwnedOnes()
	{
		Start(And(("MoneyAmount", 1000)));
		// color2 is colour index 1. A locked colour asks before any coins are spent.
		Do("click GaregeBtn", "wait 1", "click ColorBtn", "wait 1", "click color2");
		Assert.Contains("contentText2: buy the color.", Screen());
		Assert.Equal(1000, PlayerPrefs.GetInt("MoneyAmount"));
		Do("click okbtn");
		Color[] colours = Menu.carcolorsdata[0].carcolors;
		// After the buy the colour is both put on the car's material and saved as current and
		// unlocked.
		Assert.Equal(colours[1], Menu.CarsMaterials[0].color);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("car0colorLock1"), PlayerPrefs.GetInt("car0currentColor")));
		Assert.Equal(1000 - Menu.carcolorsdata[0].colorprice[1].coin, PlayerPrefs.GetInt("MoneyAmount"));
		// color1 is index 0 and needs no buy, so clicking it only switches and saves the current
		// colour.
		Do("click color1");
		Assert.Equal(colours[0], Menu.CarsMaterials[0].color);
		Assert.Equal(0, PlayerPrefs.GetInt("car0currentColor"));
	}

	[Fact]
	public void ModeButtonsHandTheGameOverAndLoadIt()
	{
		// Each drive starts a new run, opens the mode panel, presses a mode button and follows the
		// load from scene 0 into scene 2.
		void Drive(string button, params (string, object)[] saved)
		{
			Restart(saved);
			Do("click classicmodeBtn", "wait 1", "click " + button);
			Assert.Equal(0, Host.CurrentScene);
			Do("wait 1");
			Assert.Equal(2, Host.CurrentScene);
		}
		// The saved top speed of 70 is handed to GameController as carmaxspeed. The taxi mode sets
		// a 300 s game time and no task index (-1).
		Drive("taxibtn", And(("car0maxspeed", 70)));
		Assert.Equal((GAMEMODE.TAXI, 300, 0, 70, -1), (GameController.gamemode, GameController.gametime, GameController.carindex, GameController.carmaxspeed, GameController.taskindex));
		Assert.Equal(17, PlayerPrefs.GetInt("energy"));
		// The second run reads the prefs left by the first, so energy is still 17, which shows the
		// free mode took none and has no time limit.
		Drive("uberbtn");
		Assert.Equal((GAMEMODE.FREE, 0), (GameController.gamemode, GameController.gametime));
		Assert.Equal(17, PlayerPrefs.GetInt("energy"));
		// With modefirsttime at 1 the taxi button starts the guide mode instead, driven by a
		// GuideModeController.
		Drive("taxibtn", ("modefirsttime", 1));
		Assert.Equal((GAMEMODE.GUIDE, 0, 1), (GameController.gamemode, GameController.gametime, GameController.modefirsttime));
		Assert.IsType<GuideModeController>(GameController.instance.curMode);
	}

	[Fact]
	public void NavigationBackKeyExitDialogCarViewAndAchievements()
	{
		Start(Played);
		// Dragging the car area in the garage opens the car view.
		Do("click GaregeBtn", "wait 1", "drag CarClickArea 10 0", "wait 1");
		Assert.Equal(MAINUISTATE.SHOWCARUI, Menu.curmainuistate);
		Assert.True(Menu.showcarui.activeSelf);
		// allscreenback leaves the car view. The achievements screen then replaces the car screen,
		// and its back button brings the car screen back.
		Do("click allscreenback", "click AchievementBtn", "wait 1");
		Assert.False(Menu.showcarui.activeSelf);
		Assert.Equal((true, false), (Shown(Menu.achievementUI), Shown(Menu.carUI)));
		Do("click achievementbackBtn", "wait 1");
		Assert.Equal((false, true), (Shown(Menu.achievementUI), Shown(Menu.carUI)));

		// Escape in the garage goes back to the main menu; escape on the main menu opens the exit
		// dialog, and exitnobtn closes it and stays in the main state.
		Do("key escape", "wait 1");
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);
		Assert.Equal((true, false), (Shown(Menu.mainUI), Shown(Menu.carUI)));
		Do("key escape");
		Assert.True(Shown(Menu.ExitUI));
		Do("click exitnobtn");
		Assert.False(Shown(Menu.ExitUI));
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);

		// A second round of escapes reaches the exit state without the small fullscreen ad
		// showing.
		Do("wait 1", "key escape", "wait 1", "key escape");
		Assert.Equal(MAINUISTATE.UIEXIT, Menu.curmainuistate);
		Assert.False(Platform.isFullScreenSmallShowing());
		// Leaving sets up the three notifications in this order and quits the app.
		Do("click exitmoregamebtn", "click exityesbtn");
		Assert.Contains("[platform] more games", output.ToString());
		Assert.Equal(new[] { "Energy", "DailyReward", "HintLogin" }, Platform.Notifications.Select(n => n.key));
		Assert.True(Host.Quit);
	}

	[Fact]
	public void ShopsSwitchPopupsSendPacksToBillingAndAdsPay()
	{
		Start(And(("MoneyAmount", 100), ("DiamondNum", 1)));
		// Each shop tile sends its pack number to billing: tile 0 of the money window is 0 and
		// tile 0 of the diamond window is 6. No money or diamonds arrive from the click itself.
		Do("click BuymoneyBtn", "click popbuymoneywin/buysprite0", "click popbuydiamondwin/buysprite0");
		Assert.Equal(new[] { 0, 6 }, Platform.BillingRequests);
		Assert.Equal((100, 1), (PlayerPrefs.GetInt("MoneyAmount"), PlayerPrefs.GetInt("DiamondNum")));
		Assert.Equal(MAINUISTATE.MONEYUI, Menu.curmainuistate);
		Assert.True(Shown(popupUIController.instance.poppointoutwin));
		// The shop buttons switch popups, and opening the diamond shop hides the energy window.
		Do("click BuyenergyBtn");
		Assert.Equal(MAINUISTATE.ENERGYUI, Menu.curmainuistate);
		Assert.True(Shown(popupUIController.instance.popenergywin));
		Do("click BuydiamondBtn");
		Assert.Equal(MAINUISTATE.DIAMONDUI, Menu.curmainuistate);
		Assert.False(Shown(popupUIController.instance.popenergywin));

		// pointoutyesbtn in the diamond state pays 2 diamonds and goes back to the main menu; the
		// same button in the money state pays 300 coins.
		Do("click pointoutyesbtn");
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);
		Assert.False(Shown(popupUIController.instance.poppointoutwin));
		Assert.Equal(1 + 2, PlayerPrefs.GetInt("DiamondNum"));
		Do("click BuymoneyBtn", "click pointoutyesbtn");
		Assert.Equal(100 + 300, PlayerPrefs.GetInt("MoneyAmount"));
		Assert.Contains("MoneyLabel: 400", Screen());

		// A second copy going away, as a reloaded scene's would, leaves the first one shared.
		Object.Destroy(popupUIController.instance.gameObject.AddComponent<popupUIController>());
		// The diamond shop still opens after the second copy is destroyed, so the shared instance
		// still points at a working controller.
		Do("click BuydiamondBtn");
		Assert.True(Shown(popupUIController.instance.popbuydiamondwin));
	}

	[Fact]
	public void DailyBonusPaysOnceADayAndNewDaysBringNewTasks()
	{
		Start(And(("MoneyAmount", 100)));
		Do("click DailyBonusBtn");
		string screen = Screen();
		// Day one's reward is 300 coins. The other two rows must show their task texts.
		Assert.Contains("dailynumlabel0: 300", screen);
		Assert.Contains("dailyjieshaolebal1: ", screen);
		Assert.Contains("dailyjieshaolebal2: ", screen);
		// The day's task picks are kept so the next day's can be compared with them.
		int[] tasks = popupUIController.instance.everydaytask.Select(t => t.dtm).ToArray();
		// A second claim pays nothing: 100 + 300 = 400.
		Do("click dailyClaim0", "click dailyClaim0");
		Assert.Equal(400, PlayerPrefs.GetInt("MoneyAmount"));
		// On a new run the same day, day one's claim button stays hidden, because the claim was
		// saved.
		Restart();
		Assert.False(Shown(popupUIController.instance.dailyClaim[0]));

		PlayerPrefs.SetInt("distance", 50);
		// Moving the platform day on by one starts a new day. The claim comes back, the tasks are
		// picked anew and the saved distance is set back to 0.
		Platform.DayOffset = 1;
		Restart();
		Assert.True(Shown(popupUIController.instance.dailyClaim[0]));
		Assert.NotEqual(tasks, popupUIController.instance.everydaytask.Select(t => t.dtm));
		Assert.Equal(0, PlayerPrefs.GetInt("distance"));
	}

	[Fact]
	public void SettingsSwitchesAreSavedAndFollowed()
	{
		Start(Played);
		AudioSource music = MonoInstance<AudioController>.instance.musicSource;
		// These clicks turn music and sound effects off and switch the steering to slide (saved as
		// 1); the second pair turns the first two back on.
		Do("click settingBtn", "click MusicBtn", "click SfxBtn", "click controllBtn");
		Assert.False(music.isPlaying);
		Assert.False(GlobalInf.issfx);
		Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("musicstate"), PlayerPrefs.GetInt("sfxstate"), PlayerPrefs.GetInt("carcontrollertype")));
		Assert.Equal(CARCTRLTYPE.SLIDE, GlobalInf.carCtrlType);
		Do("click MusicBtn", "click SfxBtn");
		Assert.True(music.isPlaying);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("musicstate"), PlayerPrefs.GetInt("sfxstate")));

		// Credits opens on top of the options window and hides it; closing credits shows options
		// again, and closing options returns to the main menu.
		Do("click CreditsBtn");
		Assert.Equal(MAINUISTATE.CREDITS, Menu.curmainuistate);
		Assert.Equal((true, false), (Shown(popupUIController.instance.CreditsUI), Shown(popupUIController.instance.optionsUI)));
		Do("click creditsclosebtn");
		Assert.Equal((false, true), (Shown(popupUIController.instance.CreditsUI), Shown(popupUIController.instance.optionsUI)));
		Do("click optionsCloseBtn");
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);
		Assert.False(Shown(popupUIController.instance.optionsUI));
	}

	[Fact]
	public void ModeButtonsShowTheirIconsAndNames()
	{
		Start();
		// The mode panel has to be open before its buttons' sprites and labels show up on the
		// screen.
		Do("click classicmodeBtn", "wait 1");
		string screen = Screen();
		Assert.Contains("sprite freeUI/taxibtn: taxi_bus", screen);
		Assert.Contains("label taxibtn/modename: Bus Driver", screen);
		Assert.Contains("sprite freeUI/uberbtn: free_bus", screen);
		Assert.Contains("label uberbtn/modename: Call A Bus", screen);
		Assert.Contains("sprite freeUI/Questbtn: quest_bus", screen);
		Assert.Contains("label Questbtn/modename: DELIVERY MODE", screen);
	}

	[Fact]
	public void LeavingSchedulesNotificationsAndComingBackAppliesTheTimeAway()
	{
		Start(And(("energy", 10), ("energyDateTime", Ago(1))));
		// Losing focus sets up the same three notifications as quitting.
		Do("focus off");
		Assert.Equal(new[] { "Energy", "DailyReward", "HintLogin" }, Platform.Notifications.Select(n => n.key));
		// Moving the saved energy time 700 s back stands for time spent away. On return the
		// notifications are cleared and two points come back: 10 + 2 = 12.
		PlayerPrefs.SetString("energyDateTime", Ago(700));
		Do("focus on");
		Assert.Empty(Platform.Notifications);
		Assert.Contains("EnergyLabel: 12/20", Screen());
		Assert.Equal(12, PlayerPrefs.GetInt("energy"));
	}
}
