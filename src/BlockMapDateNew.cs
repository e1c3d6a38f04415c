using UnityEngine;

/// <summary>
/// The city's block map: rows of cells, each with its buildings. (startX, startY) is the world X
/// and Z where the map starts.
/// </summary>
public class BlockMapDateNew : MonoBehaviour
{
	public float startX;
	public float startY;
	public BlockLine[] blockLine;
}
