using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A point of the road network, placed where its object stands.
/// </summary>
public class RoadPointNew : MonoBehaviour
{
	/// <summary>
	/// Set for a point at a crossing.
	/// </summary>
	public bool CrossPoint;
	/// <summary>
	/// Set for a point leading into a crossing.
	/// </summary>
	public bool dummyCrossPoint;
	/// <summary>
	/// The light point of its crossing.
	/// </summary>
	public LightPoint lightpointsystem;
	/// <summary>
	/// The road points it leads to; the minimap's path follows them.
	/// </summary>
	public List<RoadPointNew> nextPoints = new List<RoadPointNew>();
}
