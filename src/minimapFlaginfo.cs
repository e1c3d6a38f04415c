using UnityEngine;

/// <summary>
/// A marker on the minimap, with the road point nearest to the place it marks.
/// </summary>
public class minimapFlaginfo : MonoBehaviour
{
	public RoadPointNew CurNearPoint;
}
