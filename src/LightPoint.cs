using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The traffic light of one crossing, with the road points at the crossing (CrossPoint) and the
/// ones leading into it (dummyCrossPoint).
/// </summary>
public class LightPoint : MonoBehaviour
{
	public List<RoadPointNew> CrossPoint = new List<RoadPointNew>();
	public List<RoadPointNew> dummyCrossPoint = new List<RoadPointNew>();
}
