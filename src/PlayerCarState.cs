using UnityEngine;

/// <summary>
/// Whether the player's car is free or carrying a passenger.
/// </summary>
public class PlayerCarState : MonoInstance<PlayerCarState>
{
	public PLAYERCARSTATE CurrentState = PLAYERCARSTATE.FREE;

	protected override void Awake()
	{
		base.Awake();
		CurrentState = PLAYERCARSTATE.FREE;
	}
}
