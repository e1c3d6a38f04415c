using UnityEngine;

/// <summary>
/// Plays the menu music and the one-shot sounds. clips is indexed by (int)AudioType. UI_MENU is
/// the looping music on musicSource and plays only while GlobalInf.ismusic; every other type is a
/// one-shot on soundSource, silent while GlobalInf.issfx is false.
/// </summary>
public class AudioController : MonoInstance<AudioController>
{
    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioClip[] clips;

    AudioClip GetClip(AudioType type)
    {
        int index = (int)type;
        if (clips == null || index < 0 || index >= clips.Length)
        {
            return null;
        }
        return clips[index];
    }

    public void play(AudioType type)
    {
        AudioClip clip = GetClip(type);
        if (clip == null)
        {
            return;
        }
        if (type == AudioType.UI_MENU)
        {
            if (!GlobalInf.ismusic || musicSource == null)
            {
                return;
            }
            // Already playing: keep it going rather than restart it.
            if (musicSource.isPlaying && musicSource.clip == clip)
            {
                return;
            }
            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.mute = false;
            musicSource.Play();
        }
        else
        {
            if (!GlobalInf.issfx || soundSource == null)
            {
                return;
            }
            soundSource.PlayOneShot(clip);
        }
    }

    public void stop(AudioType type)
    {
        if (type == AudioType.UI_MENU)
        {
            if (musicSource != null)
            {
                musicSource.Stop();
            }
        }
        else if (soundSource != null)
        {
            soundSource.Stop();
        }
    }

    public void turnOnMusic()
    {
        GlobalInf.ismusic = true;
        play(AudioType.UI_MENU);
    }

    public void turnOffMusic()
    {
        GlobalInf.ismusic = false;
        if (musicSource != null)
        {
            musicSource.Stop();
        }
    }

    public void turnOnSound()
    {
        GlobalInf.issfx = true;
        if (soundSource != null)
        {
            soundSource.mute = false;
        }
    }

    public void turnOffSound()
    {
        GlobalInf.issfx = false;
        if (soundSource != null)
        {
            soundSource.Stop();
        }
    }
}
