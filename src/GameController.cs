using UnityEngine;

/// <summary>
/// Runs the game scene. The menu hands over the mode, time, car, task and car stats through the
/// static Init methods before it loads the scene; Start picks the scene's controller for that mode
/// and starts it, and Update drives it every frame.
/// </summary>
public class GameController : MonoInstance<GameController>
{
	// Kept in static fields because the menu sets them and then loads another scene.
	public static GAMEMODE gamemode = GAMEMODE.GUIDE;
	public static int modefirsttime = 1;
	public static int gametime;
	public static int carindex;
	public static int tasklevel;
	public static int taskindex = -1;
	public static tasktextinfo taskdata;
	public static int tasklistindex;
	public static int carmaxspeed;
	public static int caracc;
	public static int carsteer;
	public static Color carcolor;
	// False until CarInfoInit runs, so a scene started without the menu keeps the car's own colour.
	public static bool hascarinfo;

	/// <summary>
	/// One entry per GAMEMODE, indexed by (int)GAMEMODE; GUIDE's is the GuideModeController.
	/// </summary>
	public GameModeController[] modecontrollers;
	public GameModeController curMode;
	public PlayerCarController currentCar;

	public static void ModeTypeInit(GAMEMODE mode, int modefirsttime, int gametime, int car)
	{
		GameController.gamemode = mode;
		GameController.modefirsttime = modefirsttime;
		GameController.gametime = gametime;
		GameController.carindex = car;
	}

	/// <summary>
	/// task is -1 for the modes that are not quests (taxi, free, guide).
	/// </summary>
	public static void TaskInit(int level, int task, tasktextinfo taskdata, int index)
	{
		GameController.tasklevel = level;
		GameController.taskindex = task;
		GameController.taskdata = taskdata;
		GameController.tasklistindex = index;
	}

	public static void CarInfoInit(int maxspeed, int acc, int steer, Color color)
	{
		carmaxspeed = maxspeed;
		caracc = acc;
		carsteer = steer;
		carcolor = color;
		hascarinfo = true;
	}

	protected override void Awake()
	{
		base.Awake();
		// Picked here so that other objects can reach curMode from their Start or physics.
		int index = (int)gamemode;
		if (modecontrollers != null && index < modecontrollers.Length) {
			curMode = modecontrollers[index];
		}
		if (curMode == null) {
			Debug.LogError("GameController: no mode controller for " + gamemode);
		}
	}

	void Start()
	{
		if (curMode != null) {
			curMode.Reset();
			if (gamemode == GAMEMODE.GUIDE) {
				GuideModeController guide = curMode as GuideModeController;
				if (guide != null) {
					guide.SetTakeoutStart();
					guide.settimebegin();
				}
			}
		}
		// The colour chosen in the paint shop goes on the game car too.
		if (hascarinfo && currentCar != null && currentCar.carMaterial != null) {
			currentCar.carMaterial.color = carcolor;
		}
	}

	void Update()
	{
		if (curMode != null) {
			curMode.MyUpdate();
		}
	}
}
