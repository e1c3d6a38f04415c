// Stand-in for the NGUI plug-in's TweenAlpha, written for this project; not NGUI's code.
// Moves `value` from `from` to `to` (or back) over `duration` seconds once played;
// it does nothing until PlayForward/PlayReverse and disables itself when it arrives.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value = 1f;

	float factor;
	bool forward = true;
	bool playing;

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	void Play(bool dir)
	{
		forward = dir;
		playing = true;
		enabled = true;
	}

	void Update()
	{
		if (!playing)
			return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp(factor + (forward ? step : -step), 0f, 1f);
		value = Mathf.Lerp(from, to, factor);
		if (factor == (forward ? 1f : 0f))
		{
			playing = false;
			enabled = false;
		}
	}
}
