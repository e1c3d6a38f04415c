// Stand-in for the NGUI plug-in's TweenAlpha, written for this project; not NGUI's code.
// Moves `value` from `from` to `to` (or back) as UITweener plays.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	protected override void Apply()
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
