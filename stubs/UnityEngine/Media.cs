// Plain stand-in for Unity's Material, Animation, AudioSource and AudioClip, written for this project; not Unity's code.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color { get; set; } = Color.white;

		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color")
				color = value;
		}
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	// Remembers the clip last played, which "plays" until Stop().
	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
		public bool Play(string animation, PlayMode mode)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing != null && playing == name;
		public void Stop() => playing = null;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// Prints what it plays to Host.Out.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Say(clip);
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Say(clip);

		void Say(AudioClip c)
		{
			if (c != null && !mute)
				Host.Out.WriteLine("[audio] play " + c.name);
		}
	}
}
