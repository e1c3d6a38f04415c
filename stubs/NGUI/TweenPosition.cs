// Stand-in for the NGUI plug-in's TweenPosition, written for this project; not NGUI's code.
// Moves transform.localPosition from `from` to `to` (or back) over `duration` seconds once played;
// it does nothing until PlayForward/PlayReverse and disables itself when it arrives.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;

	float factor;
	bool forward = true;
	bool playing;

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Apply();
	}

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
		Apply();
		if (factor == (forward ? 1f : 0f))
		{
			playing = false;
			enabled = false;
		}
	}

	void Apply()
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
