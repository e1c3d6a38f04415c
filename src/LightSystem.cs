using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The traffic lights of the city, one light point per crossing.
/// </summary>
public class LightSystem : MonoBehaviour
{
	public List<LightPoint> lightpoint = new List<LightPoint>();
}
