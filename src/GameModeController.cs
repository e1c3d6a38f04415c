using UnityEngine;

/// <summary>
/// Base of the game modes. GameController calls MyUpdate every frame on the current mode only.
/// </summary>
public class GameModeController : MonoBehaviour
{
	public bool isEmptyCar = true;
	/// <summary>
	/// Stops the game clock, e.g. after a passenger is hit.
	/// </summary>
	public bool timestop;
	public int CrashPersonNum;
	public MinimapController minimap;
	/// <summary>
	/// Seconds played while the clock ran.
	/// </summary>
	public float playtime;

	public virtual void MyUpdate()
	{
		if (!timestop) {
			playtime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Back to the menu: scene 0 (Loading) loads scene loadlevel, the menu.
	/// </summary>
	public virtual void Exit()
	{
		Loading.loadlevel = 1;
		Application.LoadLevel(0);
	}

	public virtual void RetryMode()
	{
		Reset();
	}

	/// <summary>
	/// An empty car, the clock running from zero and no crashes.
	/// </summary>
	public virtual void Reset()
	{
		isEmptyCar = true;
		timestop = false;
		CrashPersonNum = 0;
		playtime = 0;
		if (GameUIControllerNew.instance != null) {
			GameUIControllerNew.instance.ChangeEmptycarState(isEmptyCar);
		}
	}
}
