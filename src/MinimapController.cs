using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The minimap: its destination marker and the path line to it.
/// </summary>
public class MinimapController : MonoInstance<MinimapController>
{
	/// <summary>
	/// The line is drawn while this is set.
	/// </summary>
	public bool isDrawLinePath;
	/// <summary>
	/// The path's points in the world, from the start road point to the end.
	/// </summary>
	public List<Vector3> path = new List<Vector3>();
	/// <summary>
	/// How many points of the path the line shows.
	/// </summary>
	public int drawnpoints;
	/// <summary>
	/// Shows the line's state, when set.
	/// </summary>
	public UILabel pathlabel;
	/// <summary>
	/// Where the marker points (the minimap position of the target).
	/// </summary>
	public Vector3 desPos;
	public bool hasDes;
	/// <summary>
	/// The flag setMinimapDes was given with the target.
	/// </summary>
	public bool desFlag;

	public void ClearThePath()
	{
		path.Clear();
		isDrawLinePath = false;
		drawnpoints = 0;
		if (pathlabel != null) {
			pathlabel.text = "";
		}
	}

	public void setMinimapDes(Vector3 pos, bool flag)
	{
		desPos = pos;
		desFlag = flag;
		hasDes = true;
	}

	/// <summary>
	/// The shortest way along the road points' links from `from` to the linked point nearest
	/// `end`, then `end` itself. Without links the path goes straight from `from` to `end`;
	/// without a road point it is `end` alone.
	/// </summary>
	public void Findclickwaypoint(Vector3 end, RoadPointNew from)
	{
		path.Clear();
		drawnpoints = 0;
		if (from != null) {
			// Dijkstra over the links, by distance.
			List<RoadPointNew> points = new List<RoadPointNew>();
			List<float> dist = new List<float>();
			List<int> prev = new List<int>();
			List<bool> done = new List<bool>();
			points.Add(from);
			dist.Add(0);
			prev.Add(-1);
			done.Add(false);
			while (true) {
				int cur = -1;
				for (int i = 0; i < points.Count; i++) {
					if (!done[i] && (cur < 0 || dist[i] < dist[cur])) {
						cur = i;
					}
				}
				if (cur < 0) {
					break;
				}
				done[cur] = true;
				List<RoadPointNew> links = points[cur].nextPoints;
				if (links == null) {
					continue;
				}
				for (int j = 0; j < links.Count; j++) {
					RoadPointNew next = links[j];
					if (next == null) {
						continue;
					}
					float d = dist[cur] + Vector3.Distance(points[cur].transform.position, next.transform.position);
					int k = points.IndexOf(next);
					if (k < 0) {
						points.Add(next);
						dist.Add(d);
						prev.Add(cur);
						done.Add(false);
					} else if (!done[k] && d < dist[k]) {
						dist[k] = d;
						prev[k] = cur;
					}
				}
			}
			int best = 0;
			for (int i = 1; i < points.Count; i++) {
				if (Vector3.Distance(points[i].transform.position, end) < Vector3.Distance(points[best].transform.position, end)) {
					best = i;
				}
			}
			List<Vector3> way = new List<Vector3>();
			for (int i = best; i >= 0; i = prev[i]) {
				way.Add(points[i].transform.position);
			}
			way.Reverse();
			path.AddRange(way);
		}
		path.Add(end);
	}

	void Update()
	{
		if (isDrawLinePath) {
			drawnpoints = path.Count;
			if (pathlabel != null) {
				pathlabel.text = "path " + path.Count + " points";
			}
		}
	}
}
