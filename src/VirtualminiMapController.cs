using UnityEngine;

/// <summary>
/// Holds the city's block map, whose start (startX, startY) is the origin of the minimap.
/// </summary>
public class VirtualminiMapController : MonoInstance<VirtualminiMapController>
{
	public BlockMapDateNew blockMap;
}
