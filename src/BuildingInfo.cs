using UnityEngine;

/// <summary>
/// A building placed in a block of the city map.
/// </summary>
[System.Serializable]
public class BuildingInfo
{
	public string name;
	public int id;
	public Vector3 position;
}
