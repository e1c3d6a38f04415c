using UnityEngine;

/// <summary>
/// A row of the block map.
/// </summary>
[System.Serializable]
public class BlockLine
{
	public BlockCell[] blockLine;
}
