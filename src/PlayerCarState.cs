using UnityEngine;

/// <summary>
/// Whether the player's car is free or carrying a passenger.
/// </summary>
public class PlayerCarState : MonoBehaviour
{
	public static PlayerCarState instance;
	public PLAYERCARSTATE CurrentState = PLAYERCARSTATE.FREE;

	void Awake()
	{
		instance = this;
		CurrentState = PLAYERCARSTATE.FREE;
	}

	void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}
}
