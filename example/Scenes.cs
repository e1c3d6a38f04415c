/*
 * Registers the host's three scene builders by build index and starts the run at scene 0. Each
 * builder makes objects through Build, which applies SceneData values to scripts, and then wires
 * fields in one of three ways: by hand, with Build.Set from named panels, or with Build.Fill for
 * whatever is still null or empty. Order matters. Fields set by hand or by Set before Fill are
 * kept, because Fill leaves filled fields alone. Fill's lookup of game components only finds those
 * already built. The menu steers Fill through a map from field name to panel, while the game
 * builds a small road, block maps, the car, guide zones, UI and editor tools by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The three scenes by build index, as Application.LoadLevel and Loading expect: 0 loading, 1 the menu, 2 the game.
/// Each builds its objects and wires every inspector field, with the values of Resources/SceneData.json.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One frame is 1/30 s.
	/// </summary>
	const float frame = 1f / 30;
	/// <summary>
	/// A local position far outside the visible UI, used to park windows that stay active.
	/// </summary>
	static readonly Vector3 offscreen = new Vector3(2000, 2000, 0);

	public static void Register()
	{
		// Naming layer 8 lets the game scene's NameToLayer("PlayerCar") return 8.
		LayerMask.layerNames[8] = "PlayerCar";
		Host.RegisterScene(0, Loading);
		Host.RegisterScene(1, Menu);
		Host.RegisterScene(2, Game);
	}

	/// <summary>Registers the scenes and starts at scene 0, which loads the menu; returns once the menu has started.</summary>
	public static void Start()
	{
		// Only scene 0 is loaded here. The two frames after it let Loading run and hand over to
		// the menu before Start returns, as the summary says.
		Register();
		Host.LoadScene(0);
		Host.Frame(frame);
		Host.Frame(frame);
	}

	static void Loading()
	{
		// The loading scene holds just the Loading script at the scene root, with its data values
		// applied.
		Build.Script<Loading>("Loading", null);
	}

	static AudioController Audio(Transform parent)
	{
		AudioController audio = Build.Script<AudioController>("AudioController", parent);
		// Makes one clip per AudioType name, in the order Enum.GetNames gives (by value), so each
		// clip's index follows its type's place in that order.
		audio.clips = Enum.GetNames(typeof(AudioType)).Select(n => new AudioClip(n)).ToArray();
		// With clips already set, Fill makes only the remaining fields, such as the two audio
		// sources, as child objects under the controller.
		Build.Fill(audio, audio.transform, null, null, 0);
		return audio;
	}

	/// <summary>The black screen both scenes fade through: clear to black in half a second.</summary>
	static TweenAlpha BlackScreen(Transform parent)
	{
		// Runs from clear (0) to black (1) over 0.5 s, and starts at value 0 so the screen is
		// clear until the tween is played.
		TweenAlpha black = Build.Add<TweenAlpha>("BlackScreen", parent);
		black.from = 0;
		black.to = 1;
		black.duration = 0.5f;
		black.value = 0;
		return black;
	}

	static string[] Numbered(string format, int from, int count)
	{
		// For example, ("cars/car{0}", 0, 8) gives "cars/car0" through "cars/car7".
		return Enumerable.Range(from, count).Select(i => string.Format(format, i)).ToArray();
	}

	static void Menu()
	{
		Transform root = Build.Obj("UI Root", null).transform;
		// home sends a field name to the panel Fill should make it under. panels is used by Set to
		// point fields named after a panel at that panel.
		Dictionary<string, Transform> home = new Dictionary<string, Transform>();
		Dictionary<string, Transform> panels = new Dictionary<string, Transform>();
		// Makes a panel and records it in both maps. If a field name is listed twice, the later
		// panel wins.
		Transform Panel(string name, Transform parent, bool active, params string[] fields)
		{
			Transform t = Build.Obj(name, parent, active).transform;
			panels[name] = t;
			foreach (string f in fields)
			{
				home[f] = t;
			}
			return t;
		}

		Build.Script<PlayerPrefsController>("PlayerPrefsController", root);
		Build.Script<taskdatacontroller>("taskdatacontroller", root);
		Audio(root);
		TouchCamera camera = Build.Script<TouchCamera>("Main Camera", null);
		ModeUIcontroller m = Build.Script<ModeUIcontroller>("ModeUIcontroller", root);
		popupUIController p = Build.Script<popupUIController>("popupUIController", root);
		Build.Script<UIinitController>("UIinitController", root);

		// Only loadingUI and popupUI start active; the screens are hidden until something shows
		// them.
		Transform main = Panel("mainUI", root, false, "classicmodeBtn", "GaregeBtn", "MoregameBtn", "mainsalelabel", "miansalesprite", "mainSaleBtn",
			"DailyBonusBtn", "dailyTanhaoFlag", "settingBtn");
		Transform free = Panel("freeUI", root, false, "somemodeBtn", "freebackchoiceBtn");
		Transform task = Panel("taskUI", root, false, "daybackchoiceBtn");
		Transform car = Panel("carUI", root, false, "carbackchoiceBtn", "AchievementBtn", "AchiTanhanFlag", "topspeedUpBtn", "accUpBtn", "steerUpBtn",
			"ui_speed_btn", "ui_acc_btn", "ui_steer_btn", "ColorBtn", "ContinueBtn",
			"LastBtn", "NextBtn", "uimaxspeed", "uiacc", "uisteer", "uimaxspeedlimit", "uiacclimit", "uisteerlimit", "circles", "circleselect", "CarClickArea", "uplinetween", "downlinetween", "attributetween", "carareatween");
		Panel("showcarui", root, false, "allscreenback");
		Transform color = Panel("colorUI", root, false, "ColorBackBtn", "colorSelectObj", "ColorNextBtn", "colordownline", "colorban", "colormidarea",
			"colorclickarea");
		Panel("colorshowcarUI", root, false, "allscreenbackcolor");
		Transform achievement = Panel("achievementUI", root, false, "achievementbackBtn", "goallabels", "progressbars");
		Panel("OnSaleUI", root, false, "saleuilabel", "onsalearea", "salecloseBtn", "saleanima");
		Panel("ExitUI", root, false, "exityesbtn", "exitmoregamebtn", "exitnobtn", "exitupline", "exitdownline");
		Panel("up_speedwin", root, false, "close_speedbtn", "content_speed", "fore_speed", "limit_speed", "buy_speedbtn", "buyflag_speed", "buynum_speed", "speedminiwin");
		Panel("up_accwin", root, false, "close_accbtn", "content_acc", "fore_acc", "limit_acc", "buy_accbtn", "buyflag_acc", "buynum_acc", "accminiwin");
		Panel("up_steerwin", root, false, "close_steerbtn", "content_steer", "fore_steer", "limit_steer", "buy_steerbtn", "buyflag_steer", "buynum_steer", "steerminiwin");
		Panel("loadingUI", root, true);
		Panel("updownUI", root, false);
		Transform popup = Panel("popupUI", root, true);
		Panel("popchoicewin", popup, false, "contentText1", "midflag", "midnum", "contentText2", "okbtn", "cancelbtn");
		// The coin and diamond shops stand ready off screen, as the back buttons leave them.
		Panel("popbuymoneywin", popup, true, "buymoneybackbtn", "moneyItems").localPosition = offscreen;
		Panel("popbuydiamondwin", popup, true, "buydiamondbackbtn", "diamondItems").localPosition = offscreen;
		Panel("popenergywin", popup, false, "energycancelbtn", "buyenergybtn", "energyContentText", "energyBtnText", "energyslider", "energyprogresslabel");
		Panel("poppointoutwin", popup, false, "pointoutyesbtn", "pointoutcancelbtn");
		Transform daily = Panel("dailytaskwin", popup, false, "daytaskAnima", "dayclosebtn", "dayoutclosebtn", "dailytaskSlider", "dailynumlabel",
			"dailyjieshaolebal", "progressLabel", "claimGousprite");
		Panel("optionsUI", popup, false, "MusicBtn", "SfxBtn", "musicselect", "sfxselect", "optionsCloseBtn", "CreditsBtn", "controllBtn", "selectsprite");
		Panel("CreditsUI", popup, false, "creditsclosebtn");
		// The quest board's eight slots, from the top: each a button with its tween, delete button, icons and labels.
		string[] slots = { "one", "two", "three", "four", "five", "six", "seven", "eight" };
		// These eight-slot arrays are built by hand, so Fill skips them later.
		m.DayTask = new UIEventListener[8];
		m.daytaskTween = new TweenPosition[8];
		m.DelDayTask = new UIEventListener[8];
		m.touxiangflag = new UISprite[8];
		m.DayTasklabel = new UILabel[8];
		m.energyflag = new UISprite[8];
		m.DayTaskenergylabel = new UILabel[8];
		m.clickflag = new UISprite[8];
		m.closeflag = new UISprite[8];
		for (int i = 0; i < 8; i++)
		{
			m.DayTask[i] = Build.Add<UIEventListener>(slots[i], task);
			Transform slot = m.DayTask[i].transform;
			// Slots stack downward 80 apart: i = 0 sits at y 280, and i = 7 at 280 - 560 = -280.
			slot.localPosition = new Vector3(0, 280 - 80 * i, 0);
			// The slot's tween lives on the slot object itself and runs for 0.3 s.
			m.daytaskTween[i] = slot.gameObject.AddComponent<TweenPosition>();
			m.daytaskTween[i].duration = 0.3f;
			m.DelDayTask[i] = Build.Add<UIEventListener>("delete" + (i + 1), slot);
			// The icon and label children have the same names in every slot, so Show prints them
			// as "one/touxiangflag", "two/touxiangflag" and so on.
			m.touxiangflag[i] = Build.Add<UISprite>("touxiangflag", slot);
			m.DayTasklabel[i] = Build.Add<UILabel>("DayTasklabel", slot);
			m.energyflag[i] = Build.Add<UISprite>("energyflag", slot);
			m.DayTaskenergylabel[i] = Build.Add<UILabel>("DayTaskenergylabel", slot);
			m.clickflag[i] = Build.Add<UISprite>("clickflag", slot);
			m.closeflag[i] = Build.Add<UISprite>("closeflag", slot);
		}

		// The paint shop's six colour buttons, each with its swatch, tick, and price tag.
		m.colorsBtn = new UIEventListener[6];
		m.colorSprite = new UISprite[6];
		m.duihaoFlag = new UISprite[6];
		m.priceFlag = new UISprite[6];
		m.priceLabel = new UILabel[6];
		for (int i = 0; i < 6; i++)
		{
			m.colorsBtn[i] = Build.Add<UIEventListener>("color" + (i + 1), color);
			// The swatch sprite sits on the button object itself. The price label is nested one
			// level lower, under the price tag.
			m.colorSprite[i] = m.colorsBtn[i].gameObject.AddComponent<UISprite>();
			m.duihaoFlag[i] = Build.Add<UISprite>("duihaoFlag", m.colorsBtn[i].transform);
			m.priceFlag[i] = Build.Add<UISprite>("priceFlag", m.colorsBtn[i].transform);
			m.priceLabel[i] = Build.Add<UILabel>("priceLabel", m.priceFlag[i].transform);
		}

		// The mode buttons of the free screen; ChangeIcon and ChangeName dress them by name.
		m.somemodeBtn = new[] { Build.Add<UIEventListener>("taxibtn", free), Build.Add<UIEventListener>("uberbtn", free) };
		m.dailytaskBtn = Build.Add<UIEventListener>("Questbtn", free);
		// The third entry, for the Quest button, carries an empty name.
		string[] modenames = { "Taxi Driver", "Call A Taxi", "" };
		UIEventListener[] modes = { m.somemodeBtn[0], m.somemodeBtn[1], m.dailytaskBtn };
		for (int i = 0; i < 3; i++)
		{
			// Each mode button gets a sprite and a ChangeIcon on itself, plus a child label named
			// "modename" whose ChangeName holds the text.
			modes[i].gameObject.AddComponent<UISprite>();
			modes[i].gameObject.AddComponent<ChangeIcon>();
			ChangeName name = Build.Add<UILabel>("modename", modes[i].transform).gameObject.AddComponent<ChangeName>();
			name.curName = modenames[i];
		}

		// The daily bonus rows: launch reward and two tasks, each claim button showing its claim sprite.
		p.dailyClaim = new UIEventListener[3];
		p.claimsprit = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			// The claim buttons are named dailyClaim0 to dailyClaim2 and sit under dailytaskwin,
			// each with its claim sprite on the same object.
			p.dailyClaim[i] = Build.Add<UIEventListener>("dailyClaim" + i, daily);
			p.claimsprit[i] = p.dailyClaim[i].gameObject.AddComponent<UISprite>();
		}

		// The garage's buy buttons carry their prices; the lock sign its level.
		m.MoneyBuyBtn = Build.Add<UIEventListener>("MoneyBuyBtn", car);
		m.DiamondBuyBtn = Build.Add<UIEventListener>("DiamondBuyBtn", car);
		m.SaleBuyBtn = Build.Add<UIEventListener>("SaleBuyBtn", car);
		m.uilockflag = Build.Obj("uilockflag", car);
		// These entries are added after the panels, so the price and lock labels that Fill makes
		// are placed inside their buttons and lock sign.
		home["uimoneyprice"] = m.MoneyBuyBtn.transform;
		home["uidiamondprice"] = m.DiamondBuyBtn.transform;
		home["garagesalelabel"] = m.SaleBuyBtn.transform;
		home["uilocklabel"] = m.uilockflag.transform;
		m.Cam = camera.transform;
		// An asset that cannot be loaded, or is not a GameObject, becomes null through the "as"
		// cast.
		m.Cars = Numbered("cars/car{0}", 0, 8).Select(path => Resources.Load(path) as GameObject).ToArray();
		m.BlackScreen = BlackScreen(root);
		// Both shops get six items, buysprite0 to buysprite5. home puts each set under its own
		// shop window.
		Dictionary<string, string[]> names = new Dictionary<string, string[]>
		{
			{ "moneyItems", Numbered("buysprite{0}", 0, 6) },
			{ "diamondItems", Numbered("buysprite{0}", 0, 6) },
		};
		// Fields named exactly after a panel, such as one named mainUI, are pointed at it before
		// Fill runs, so Fill leaves them alone.
		Build.Set(m, panels);
		Build.Set(p, panels);
		// Widget arrays with no entry in names get 8 numbered elements: an empty array field X
		// becomes X0 to X7. ShowCarObj is excluded and stays as it is.
		Build.Fill(m, root, home, names, 8, "ShowCarObj");
		Build.Fill(p, root, home, names, 3);
		AchievementController achievements = Build.Script<AchievementController>("AchievementController", root);
		// AchievementController gets its goals from SceneData in Script, so its empty label and
		// bar arrays are made with one element per goal, under the achievement panel.
		Build.Fill(achievements, achievement, home, null, achievements.goals.Length);
		Build.Script<Curvemove>("Curvemove", achievement);
	}

	static void Game()
	{
		// The game scene's audio controller sits at the scene root.
		Audio(null);

		// The road: points along it, a crossing with its light, and the block map the minimap works on.
		Vector3[] road = { new Vector3(0, 0, 0), new Vector3(0, 0, 60), new Vector3(0, 0, 120), new Vector3(80, 0, 120) };
		RoadPointNew[] points = new RoadPointNew[road.Length];
		for (int i = 0; i < road.Length; i++)
		{
			points[i] = Build.Add<RoadPointNew>("RoadPoint" + i, null);
			points[i].transform.position = road[i];
		}
		for (int i = 0; i < road.Length; i++)
		{
			// Points are linked both ways: each lists the previous point, then the next. The two
			// ends list only one neighbour.
			points[i].nextPoints = new List<RoadPointNew>();
			if (i > 0)
			{
				points[i].nextPoints.Add(points[i - 1]);
			}
			if (i < road.Length - 1)
			{
				points[i].nextPoints.Add(points[i + 1]);
			}
		}
		LightSystem lights = Build.Add<LightSystem>("LightSystem", null);
		LightPoint light = Build.Add<LightPoint>("LightPoint0", lights.transform);
		light.CrossPoint = new List<RoadPointNew> { points[2], null };
		light.dummyCrossPoint = new List<RoadPointNew> { points[1] };
		lights.lightpoint = new List<LightPoint> { light };
		// Both maps are 2 x 2. Only the source has buildings; the empty copy goes to the virtual
		// minimap and to CopyBuildingInfo.
		BlockMapDateNew source = Map("BlockMap", true);
		BlockMapDateNew target = Map("BlockMapCopy", false);

		// The player's car, with its in-car camera mount.
		GameObject carobj = Build.Obj("PlayerCar", null);
		carobj.tag = "Player";
		// Resolves to 8 through the name given in Register.
		carobj.layer = LayerMask.NameToLayer("PlayerCar");
		carobj.AddComponent<Collider>().radius = 2;
		PlayerCarController car = carobj.AddComponent<PlayerCarController>();
		car.cam1 = Build.Obj("cam1", carobj.transform).transform;
		// The in-car camera mount sits 1.2 up and 0.3 forward of the car's origin.
		car.cam1.localPosition = new Vector3(0, 1.2f, 0.3f);
		CameraTouchOrbit orbit = car.cam1.gameObject.AddComponent<CameraTouchOrbit>();
		// The orbit script is added directly rather than through Build.Script, so its data values
		// are applied here.
		SceneData.Apply(orbit);
		car.carbody = Build.Obj("carbody", carobj.transform);
		car.carMaterial = new Material { name = "carMaterial" };
		Build.Script<PlayerCarState>("PlayerCarState");

		// The guide's pickup and destination, each with its stop zone.
		Transform pickup = Build.Obj("TakeoutStart", null, false).transform;
		pickup.position = road[1];
		// The zone is a trigger of radius 6 under the pickup, which the guide reads as takeoutman.
		Checkcollider takeoutman = Zone("takeoutman", pickup);
		DesMan desman = Build.Add<DesMan>("Destination", null);
		desman.gameObject.SetActive(false);
		desman.transform.position = road[3];
		desman.anima = desman.gameObject.AddComponent<Animation>();
		Checkcollider destination = Zone("DestinationObj", desman.transform);

		// A passenger waiting by the road, and the pool of ragdolls.
		GameObject guestobj = Build.Obj("Guest", null);
		// The guest stands 8 to the side of the pickup, at (8, 0, 60).
		guestobj.transform.position = road[1] + new Vector3(8, 0, 0);
		guestobj.AddComponent<Rigidbody>();
		guestobj.AddComponent<Collider>().radius = 1;
		GuestAnimation guest = guestobj.AddComponent<GuestAnimation>();
		guest.anima = Build.Add<Animation>("anima", guestobj.transform);
		Build.Obj("bone", guest.anima.transform);
		guest.ringflag = Build.Obj("ringflag", guestobj.transform).transform;
		guest.GuestPool = Build.Obj("GuestPool", null).transform;
		RagDollPool ragdolls = Build.Add<RagDollPool>("RagDollPool", null);
		// The ragdoll pool holds one ragdoll, with a bone child like the guest's animation.
		ragdolls.guestRagdolls = new[] { Build.Obj("GuestRagdoll0", null) };
		Build.Obj("bone", ragdolls.guestRagdolls[0].transform);
		Build.Script<AICarPoolController>("AICarPoolController");
		Build.Script<NPCPoolController>("NPCPoolController");

		// The game UI: empty-car sign, black fade, end screen, tutorial texts and hints, the minimap and its markers.
		GameUIControllerNew ui = Build.Script<GameUIControllerNew>("GameUIControllerNew");
		// The tween, end panel, result label and back button are set before Fill, so Fill makes
		// only the fields still left empty.
		ui.blackTween = BlackScreen(ui.transform);
		ui.gameoverPanel = Build.Obj("gameoverPanel", ui.transform);
		ui.resultLabel = Build.Add<UILabel>("resultLabel", ui.gameoverPanel.transform);
		ui.backBtn = Build.Add<UIEventListener>("backBtn", ui.gameoverPanel.transform).gameObject;
		Build.Fill(ui, ui.transform, null, null, 0);
		FirstUIcontroller first = Build.Script<FirstUIcontroller>("FirstUIcontroller");
		first.hintpanel = Build.Obj("hintpanel", first.transform);
		first.hintlabel = Build.Add<UILabel>("hintlabel", first.hintpanel.transform);
		Build.Fill(first, first.transform, null, null, 0);
		MinimapController minimap = Build.Script<MinimapController>("Minimap");
		Build.Fill(minimap, minimap.transform, null, null, 0);
		// The virtual minimap gets the building-free copy of the block map.
		Build.Script<VirtualminiMapController>("VirtualminiMapController").blockMap = target;
		minimapFlaginfo startflag = Build.Add<minimapFlaginfo>("MinimapTakeoutStartObj", minimap.transform);
		// The start flag's nearest road point is points[0]; the destination flag's is points[1].
		startflag.CurNearPoint = points[0];
		minimapFlaginfo desflag = Build.Add<minimapFlaginfo>("MinimapDesObj", minimap.transform);
		desflag.CurNearPoint = points[1];

		// The modes: the guide, and a plain controller for the others.
		GuideModeController guide = Build.Script<GuideModeController>("GuideMode");
		// The guide's zones and minimap flags are set by hand. Fill then makes the rest, with 2
		// elements for any unnamed array, and takes game components such as the car from the scene
		// built above.
		guide.takeoutman = takeoutman;
		guide.DestinationObj = destination;
		guide.MinimapTakeoutStartObj = startflag;
		guide.MinimapDesObj = desflag;
		Build.Fill(guide, guide.transform, null, null, 2);
		GameModeController plain = Build.Script<GameModeController>("FreeMode");
		plain.minimap = minimap;
		GameController game = Build.Script<GameController>("GameController");
		// There are six mode slots: index 5 is the guide, and indices 0 to 4 share the one plain
		// controller.
		game.modecontrollers = new GameModeController[] { plain, plain, plain, plain, plain, guide };
		game.currentCar = car;

		// The follow camera, which CameraChange pins into the car and frees again.
		GameObject camobj = Build.Obj("Main Camera", null);
		CarCamera follow = camobj.AddComponent<CarCamera>();
		SceneData.Apply(follow);
		// The follow camera tracks the car object, and CameraChange moves this same camera
		// transform.
		follow.target = carobj.transform;
		CameraChange change = camobj.AddComponent<CameraChange>();
		change.cam = camobj.transform;
		change.camC = follow;

		// The game screen's buttons, wired in the scene to their handlers.
		Transform buttons = Build.Obj("GameButtons", null).transform;
		// Each handler looks up its singleton when clicked, so it acts on whichever instance
		// exists at that time.
		Build.Add<UIEventListener>("incarbtn", buttons).onClick = go => CameraChange.instance.ChangePosition(false);
		Build.Add<UIEventListener>("outcarbtn", buttons).onClick = go => CameraChange.instance.ChangePosition(true);
		Build.Add<UIEventListener>("resetbtn", buttons).onClick = go => CameraTouchOrbit.instance.reset();
		Build.Add<UIEventListener>("guideresetbtn", buttons).onClick = go => GuideModeController.instance.guidereset();

		// The editor tools, run from the inspector by ticking runFlag.
		CopyBuildingInfo copy = Build.Add<CopyBuildingInfo>("CopyBuildingInfo", null);
		copy.source = source;
		copy.target = target;
		// Both tools stay idle until the "tick" command sets their runFlag.
		Build.Add<CopyDummyPoint>("CopyDummyPoint", null).ls = lights;
	}

	static Checkcollider Zone(string name, Transform parent)
	{
		Checkcollider zone = Build.Add<Checkcollider>(name, parent);
		Collider c = zone.gameObject.AddComponent<Collider>();
		// The trigger zone's radius is 6.
		c.isTrigger = true;
		c.radius = 6;
		return zone;
	}

	/// <summary>A 2 x 2 block map; the source has buildings in three cells, the copy none yet.</summary>
	static BlockMapDateNew Map(string name, bool buildings)
	{
		BlockMapDateNew map = Build.Script<BlockMapDateNew>(name);
		map.blockLine = new BlockLine[2];
		for (int i = 0; i < 2; i++)
		{
			// Each row holds two cells, and every cell is created even when it stays empty.
			map.blockLine[i] = new BlockLine { blockLine = new BlockCell[2] };
			for (int j = 0; j < 2; j++)
			{
				map.blockLine[i].blockLine[j] = new BlockCell();
				// Cells with i + j < 2 get a building: (0,0), (0,1) and (1,0), with ids 0, 1 and
				// 2. Cell (1,1) stays empty.
				if (buildings && i + j < 2)
				{
					// The position steps 50 per index; cell (1,0), for example, sits at (50, 0,
					// 0).
					map.blockLine[i].blockLine[j].buildingList = new[] { new BuildingInfo { name = "building" + i + j, id = i * 2 + j, position = new Vector3(i * 50, 0, j * 50) } };
				}
			}
		}
		return map;
	}
}
