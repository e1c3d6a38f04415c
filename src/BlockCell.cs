using UnityEngine;

/// <summary>
/// A cell of the block map and the buildings in it (null when it has none).
/// </summary>
[System.Serializable]
public class BlockCell
{
	public BuildingInfo[] buildingList;
}
