/*
 * Drives the game scene through a fresh install's first guided ride. Guide clicks from the menu
 * into the taxi mode and asserts that scene 2 is loaded. Each test then sends move, speed, wait,
 * touch, click and tick commands through Do, and checks the guide state text from Screen, object
 * activity, minimap positions and the printed audio lines. The tests cover the ride, resetting it,
 * the passenger's call-out, death and walk-off, the two camera views, the stop zones, the
 * worst-quality setup and two editor tools.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a game job (and the editor tools), from a fresh install's first ride.</summary>
public class GameJobTests : Harness
{
	void Guide()
	{
		Start();
		Do("click classicmodeBtn", "wait 1", "click taxibtn", "wait 1");
		Assert.Equal(2, Host.CurrentScene);
	}

	/// <summary>
	/// Returns the first object in Host.Objects with that name; First throws if none matches, so a
	/// missing object fails the test at once.
	/// </summary>
	static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);

	/// <summary>
	/// Builds n identical touch commands; for example, Touches(600, 2) gives two "touch 600 0".
	/// </summary>
	static string[] Touches(int dx, int n) => Enumerable.Repeat("touch " + dx + " 0", n).ToArray();

	[Fact]
	public void GuideTakesThePassengerToTheDestinationAndBackToTheMenu()
	{
		Guide();
		GuideModeController guide = GuideModeController.instance;
		MinimapController map = MinimapController.instance;
		// The distances fit a car at the origin, a pickup at (0, 0, 60) and a destination at (80,
		// 0, 120): the square root of 80² + 120² is 144.2, and from the pickup the square root of
		// 80² + 60² is 100.0, as checked after pickup.
		Assert.Contains("guide state FREE, to pickup 60.0, to destination 144.2", Screen());
		Assert.True(guide.MinimapTakeoutStartObj.gameObject.activeSelf);
		Assert.Equal("(60.0, -396.0, 52.0)", guide.MinimapTakeoutStartObj.transform.localPosition.ToString());
		Assert.Equal("(0.0, 0.0, 60.0)", map.path.Last().ToString());
		// The hint panel is still hidden after 58 s and shows the second hint by 61 s.
		Do("wait 58");
		Assert.False(Obj("hintpanel").activeSelf);
		Do("wait 3");
		Assert.Contains("hintpanel/hintlabel: " + guide.hintcontent[1], Screen());

		// Arriving at the pickup and slowing to speed 4 makes the car brake to 0 while the black
		// tween fades in; a second later the brake is released and the state is TAKEOUT.
		Do("move 0 60", "wait 0.2", "speed 4", "wait 0.1");
		Assert.True(PlayerCarController.instance.isbrake);
		Assert.Equal(0, PlayerCarController.instance.currentSpeed);
		Assert.True(GameUIControllerNew.instance.blackTween.value > 0);
		Do("wait 1");
		Assert.False(PlayerCarController.instance.isbrake);
		Assert.Contains("guide state TAKEOUT, to pickup 0.0, to destination 100.0", Screen());
		Assert.Contains("steplabel: " + FirstUIcontroller.instance.steps[1], Screen());
		Assert.False(guide.MinimapTakeoutStartObj.gameObject.activeSelf);
		Assert.False(Obj("TakeoutStart").activeSelf);
		Assert.True(guide.MinimapDesObj.gameObject.activeSelf);
		Assert.Equal("(76.0, -396.0, 64.0)", guide.MinimapDesObj.transform.localPosition.ToString());
		Assert.Equal("(80.0, 0.0, 120.0)", map.path.Last().ToString());

		// The default of 1 passed to GetInt makes these checks fail unless both first-time flags
		// were actually written as 0.
		Do("move 80 120", "wait 2");
		Assert.True(Find<DesMan>("Destination").istaken);
		Assert.Contains("gameoverPanel/resultLabel: Tutorial complete!", Screen());
		Assert.Equal(0, PlayerPrefs.GetInt("modefirsttime", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime", 1));

		// The reset puts the guide back to FREE, hides the destination and points the path at the
		// pickup again.
		Do("click guideresetbtn");
		Assert.Contains("guide state FREE, to pickup 60.0, to destination 144.2", Screen());
		Assert.False(Obj("Destination").activeSelf);
		Assert.Equal("(0.0, 0.0, 60.0)", map.path.Last().ToString());

		// Going back sets the loading target to the menu, and scene 1 brings Menu back.
		Do("click backBtn", "wait 1");
		Assert.Equal(1, Loading.loadlevel);
		Assert.Equal(1, Host.CurrentScene);
		Assert.NotNull(Menu);
	}

	[Fact]
	public void GuideResetWithThePassengerOnBoardLetsTheRideStartAgainAndEnd()
	{
		Guide();
		// Tests a reset while the passenger is on board: the pickup marker returns and the whole
		// ride can be repeated to its end.
		Do("move 0 60", "wait 2");
		Assert.Contains("guide state TAKEOUT", Screen());
		Do("click guideresetbtn", "wait 1");
		Assert.Contains("guide state FREE", Screen());
		Assert.True(GuideModeController.instance.MinimapTakeoutStartObj.gameObject.activeSelf);
		Do("move 0 60", "wait 2");
		Assert.Contains("guide state TAKEOUT", Screen());
		Do("move 80 120", "wait 2");
		Assert.Contains("gameoverPanel/resultLabel: Tutorial complete!", Screen());
	}

	[Fact]
	public void PassengerCallsOutDiesWhenHitAndWalksOffAfterDropOff()
	{
		Guide();
		GuestAnimation guest = Find<GuestAnimation>("Guest");
		// Instantiate on the component copies the guest's whole object tree and returns the copied
		// GuestAnimation, giving a second guest of the same model at (30, 0, 30).
		GuestAnimation other = (GuestAnimation)Object.Instantiate(guest);
		other.transform.position = new Vector3(30, 0, 30);
		// Moving from z 38 to z 44 crosses the distance at which the guest calls out, so the boy
		// call-out is printed only after the second move.
		Do("move 0 38", "wait 0.1");
		Assert.DoesNotContain("[audio] play AI_TAXI_", output.ToString());
		Do("move 0 44", "wait 0.1");
		Assert.Contains("[audio] play AI_TAXI_BOY", output.ToString());

		Do("speed 5", "move 7 60", "wait 0.1");
		// Driving into the guest at speed 5 kills it, stops the timer and hangs the pooled ragdoll
		// under the guest.
		Assert.True(guest.isDie);
		Assert.Contains("crashes 1, time stopped True", Screen());
		GameObject ragdoll = Obj("GuestRagdoll0");
		Assert.True(ragdoll.activeSelf);
		Assert.Same(guest.transform, ragdoll.transform.parent);
		// The dead guest stays active for at least 1.5 s and is hidden by 2 s, when the ragdoll is
		// parented back to the pool.
		Do("wait 1.5");
		Assert.True(guest.gameObject.activeSelf);
		Do("wait 0.5");
		Assert.False(guest.gameObject.activeSelf);
		Assert.Same(RagDollPool.instance.transform, ragdoll.transform.parent);

		// With the car stopped, offcarset makes the guest walk off to x greater than 2, hide after
		// about 2 s and clear isoffcar.
		Do("speed 0", "move 0 30");
		guest.offcarset();
		Do("wait 1");
		Assert.True(guest.gameObject.activeSelf);
		Assert.False(guest.isDie);
		Assert.True(guest.transform.position.x > 2);
		Do("wait 1.5");
		Assert.True(guest.gameObject.activeSelf);
		Do("wait 0.5");
		Assert.False(guest.gameObject.activeSelf);
		Assert.False(guest.isoffcar);

		// The ragdoll back in the pool goes to the next guest of that model to die; the first
		// guest, reused and hit again, leaves it there.
		Do("speed 5", "move 29 30", "wait 0.1");
		Assert.Same(other.transform, ragdoll.transform.parent);
		Do("speed 0", "move 0 30");
		guest.offcarset();
		// The car first backs off to z 20, so the final move at speed 5 reaches the guest at (0,
		// 0, 30) again.
		Do("move 0 20", "speed 5", "move 1.5 30", "wait 0.1");
		Assert.True(guest.isDie);
		Assert.Same(other.transform, ragdoll.transform.parent);
	}

	[Fact]
	public void CamerasFollowGoInsideTurnWithinLimitsAndComeOut()
	{
		Guide();
		Transform cam = Obj("Main Camera").transform;
		Transform cam1 = PlayerCarController.instance.cam1;
		Do("move 0 30", "wait 1");
		// The follow camera sits 6 units behind the car: z 24 for a car at z 30, and later z 44
		// for a car at z 50.
		Assert.Equal("(0.0, 24.0)", new Vector2(cam.position.x, cam.position.z).ToString());

		// Going inside parents the main camera to cam1, disables CarCamera and hides the car body.
		Do("click incarbtn", "move 0 50", "wait 0.1");
		Assert.Same(cam1, cam.parent);
		Assert.Equal("(0.0, 1.2, 50.3)", cam.position.ToString());
		Assert.False(CarCamera.instance.enabled);
		Assert.False(Obj("carbody").activeSelf);

		// Ninety large touches each way stop at 300° (that is, -60°) and 60°, so the inside view
		// turns at most 60° either side of ahead.
		Do(Touches(600, 90));
		Assert.Equal(300, cam1.eulerAngles.y, 0.1);
		Do(Touches(-600, 90));
		Assert.Equal(60, cam1.eulerAngles.y, 0.1);
		Do("click resetbtn");
		Assert.Equal(0, cam1.eulerAngles.y, 0.1);

		// Coming out unparents the camera, re-enables the follow camera and shows the car body
		// again.
		Do("click outcarbtn", "wait 1");
		Assert.Null(cam.parent);
		Assert.True(CarCamera.instance.enabled);
		Assert.True(Obj("carbody").activeSelf);
		Assert.Equal("(0.0, 44.0)", new Vector2(cam.position.x, cam.position.z).ToString());
	}

	[Fact]
	public void StopZoneFiresOnceWhenStoppedAndRearmsOnLeaving()
	{
		Guide();
		// Passing through the pickup at speed 3 does not brake or change the state; only standing
		// still inside the zone for 2 s advances the step.
		Do("speed 3", "move 0 60", "wait 1");
		Assert.False(PlayerCarController.instance.isbrake);
		Assert.Equal(PLAYERCARSTATE.FREE, PlayerCarState.instance.CurrentState);
		Do("speed 0", "wait 2");
		Assert.Contains("steplabel: " + FirstUIcontroller.instance.steps[1], Screen());

		TweenAlpha black = GameUIControllerNew.instance.blackTween;
		// The destination zone likewise shows the game-over panel only after the car has stopped
		// in it.
		Do("speed 3", "move 80 120", "wait 1");
		Assert.False(GameUIControllerNew.instance.gameoverPanel.activeSelf);
		Do("speed 0", "wait 2");
		Assert.True(GameUIControllerNew.instance.gameoverPanel.activeSelf);
		Do("wait 1");
		Assert.Equal(0, black.value);
		// Leaving the destination zone and entering it again starts the black fade again, so the
		// zone fires once per entry.
		Do("move 80 140", "move 80 120", "wait 0.2");
		Assert.True(black.value > 0);
	}

	[Fact]
	public void WorstDeviceDropsDetailAndSilencesAfterSetBegin()
	{
		// Low system and graphics memory, set before Guide, lead to the worst quality: no path
		// points, shader LOD 201, no anti-aliasing and a 900 s energy fill time.
		SystemInfo.systemMemorySize = 128;
		SystemInfo.graphicsMemorySize = 128;
		QualitySettings.antiAliasing = 4;
		Shader.globalMaximumLOD = 0;
		Guide();
		Assert.Contains("path points 0", Screen());
		Assert.Equal(Quality.Worst, GlobalInf.CurrentQuality);
		Assert.Equal(201, Shader.globalMaximumLOD);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.Equal(900, GlobalInf.GetEnergyFilltime());

		// The private static issetbegin is set to true by reflection before SetBegin runs. The -1
		// defaults below then make sure music and sfx were both written as 0, and the call-out is
		// no longer printed.
		typeof(GlobalInf).GetField("issetbegin", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
		GlobalInf.SetBegin();
		Assert.Equal(0, PlayerPrefs.GetInt("musicstate", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("sfxstate", -1));
		Assert.False(GlobalInf.ismusic);
		Do("move 0 44", "wait 0.1");
		Assert.DoesNotContain("[audio] play AI_TAXI_", output.ToString());
	}

	[Fact]
	public void CopyBuildingInfoCopiesEveryCell()
	{
		Guide();
		CopyBuildingInfo tool = Find<CopyBuildingInfo>("CopyBuildingInfo");
		// A stale list is placed in a cell that the source leaves null, to show that the copy
		// overwrites every cell, including with null.
		tool.target.blockLine[1].blockLine[1].buildingList = new[] { new BuildingInfo { name = "stale" } };
		Do("tick CopyBuildingInfo");
		Assert.False(tool.runFlag);
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				Assert.Equal(tool.source.blockLine[i].blockLine[j].buildingList, tool.target.blockLine[i].blockLine[j].buildingList);
			}
		}
		// The copied lists are equal to the source's but are not the same instances.
		Assert.NotSame(tool.source.blockLine[0].blockLine[0].buildingList, tool.target.blockLine[0].blockLine[0].buildingList);
		Assert.Null(tool.target.blockLine[1].blockLine[1].buildingList);
	}

	[Fact]
	public void CopyDummyPointFlagsAndLinksTheLightsPoints()
	{
		Guide();
		LightPoint light = Find<LightPoint>("LightPoint0");
		// After one tick, RoadPoint2 becomes a cross point and RoadPoint1 a dummy cross point,
		// both linked to LightPoint0, while RoadPoint0 is left unflagged and unlinked.
		Do("tick CopyDummyPoint");
		RoadPointNew cross = Find<RoadPointNew>("RoadPoint2"), dummy = Find<RoadPointNew>("RoadPoint1"), plain = Find<RoadPointNew>("RoadPoint0");
		Assert.True(cross.CrossPoint);
		Assert.Same(light, cross.lightpointsystem);
		Assert.True(dummy.dummyCrossPoint);
		Assert.Same(light, dummy.lightpointsystem);
		Assert.False(plain.CrossPoint || plain.dummyCrossPoint);
		Assert.Null(plain.lightpointsystem);
	}
}
