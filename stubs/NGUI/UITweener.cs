// Stand-in for the NGUI plug-in's UITweener, the base of its tweens, written for this project; not NGUI's code.
// Moves a factor from 0 to 1 (or back) over `duration` seconds once played and hands it to Apply;
// it does nothing until PlayForward/PlayReverse and disables itself when it arrives.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	protected float factor;
	protected bool forward = true;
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
		Apply();
		if (factor == (forward ? 1f : 0f))
		{
			playing = false;
			enabled = false;
		}
	}

	protected abstract void Apply();
}
