using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from clean PlayerPrefs and the scenes freshly loaded as the example builds them (scene 0, then the
/// menu), with the scripts' static state as a new run has it.
/// </summary>
public abstract class Harness : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

	protected Harness()
	{
		Host.Reset();
		Host.Out = output;
		PlayerPrefs.FilePath = prefs;
		Loading.loadlevel = 1;
		ModeUIcontroller.showUI = 0;
		GuestAnimation.iscalltaxi = true;
		GlobalInf.hasInit = false;
		GlobalInf.ismusic = true;
		GlobalInf.issfx = true;
		UnityEngine.Screen.width = 1280;
		UnityEngine.Screen.height = 720;
		SystemInfo.systemMemorySize = 4096;
		SystemInfo.graphicsMemorySize = 1024;
		Platform.Notifications.Clear();
		Platform.BillingRequests.Clear();
		Platform.DayOffset = 0;
		Platform.hideFullScreenSmall();
	}

	/// <summary>Starts the example's run: scene 0, then the menu.</summary>
	protected void Start()
	{
		Scenes.Start();
	}

	/// <summary>Saves values as an earlier run would have left them, then starts.</summary>
	protected void Start(params (string key, object value)[] saved)
	{
		foreach (var (key, value) in saved)
		{
			if (value is int i)
			{
				PlayerPrefs.SetInt(key, i);
			}
			else
			{
				PlayerPrefs.SetString(key, (string)value);
			}
		}
		Start();
	}

	/// <summary>A player who has finished the first ride: the back key, ads and the chosen modes are live.</summary>
	protected static readonly (string, object)[] Played = { ("FirstTime", 0), ("modefirsttime", 0) };

	protected void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.Execute(line);
		}
	}

	/// <summary>What the show command prints now.</summary>
	protected string Screen()
	{
		int from = output.ToString().Length;
		Commands.Show();
		return output.ToString().Substring(from);
	}

	/// <summary>The tick (Environment.TickCount, as the energy and quest clocks keep it) of seconds ago.</summary>
	protected static string Ago(int seconds) => (Environment.TickCount - seconds * 1000).ToString();

	protected static ModeUIcontroller Menu => ModeUIcontroller.instance;

	protected static T Find<T>(string name) where T : Component
	{
		return Host.Objects.First(o => o.name == name).GetComponent<T>();
	}

	public void Dispose()
	{
		Host.Reset();
		Host.Out = Console.Out;
		File.Delete(prefs);
	}
}
