// Stand-in for the NGUI plug-in's TweenPosition, written for this project; not NGUI's code.
// Moves transform.localPosition from `from` to `to` (or back) as UITweener plays.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Apply();
	}

	protected override void Apply()
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
