/*
 * Bundles a world position with current and previous road points and a path index.
 */
using UnityEngine;

public class GenPosInfo {
	public Vector3 pos;
	public RoadPointNew curPos;
	public RoadPointNew prePos;
	public int path;

	public GenPosInfo(Vector3 p, RoadPointNew cp, RoadPointNew pp, int pt, bool b) {
		pos = p;
		curPos = cp;
		prePos = pp;
		path = pt;
	}
}
