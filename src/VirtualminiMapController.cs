using UnityEngine;

/// <summary>
/// Holds the city's block map, whose start (startX, startY) is the origin of the minimap.
/// </summary>
public class VirtualminiMapController : MonoBehaviour
{
	public static VirtualminiMapController instance;
	public BlockMapDateNew blockMap;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}
}
