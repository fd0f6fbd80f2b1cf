using UnityEngine;
using System.Collections.Generic;

public enum SOUND_CLIP
{
	MAIN_MENU,
	BUTTON_CLICK,
	INGAME_CROWD_MUSIC
}

/// <summary>
/// Plays the game's sounds on the objects that ask for them, unless the player turned sound off.
/// The choice is saved, so it outlives a restart.
/// </summary>
public class MySound : MonoBehaviour
{
	const string SOUND_ON_KEY = "soundON";

	public bool soundON = true;

	static MySound _instance = null;
	static Dictionary<SOUND_CLIP, AudioClip> clips = new Dictionary<SOUND_CLIP, AudioClip>();
	// Every source played on, so turning sound off can stop them all.
	static List<AudioSource> sources = new List<AudioSource>();

	/// <summary>
	/// Found in the scene, or else created on a new "MySound" object that survives scene loads.
	/// </summary>
	public static MySound SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
				if (_instance == null)
				{
					GameObject go = new GameObject("MySound");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<MySound>();
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		soundON = PlayerPrefs.GetInt(SOUND_ON_KEY, 1) == 1;
	}

	/// <summary>
	/// Called on every GUI pass with the sound toggle's value, so it only acts when that changes.
	/// </summary>
	public void setSoundMode(bool on)
	{
		if (on == soundON)
		{
			return;
		}
		soundON = on;
		PlayerPrefs.SetInt(SOUND_ON_KEY, on ? 1 : 0);

		if (!on)
		{
			foreach (AudioSource source in sources)
			{
				if (source != null)
				{
					source.Stop();
				}
			}
		}
		sources.RemoveAll(source => source == null);
	}

	/// <summary>
	/// Plays the clip on an AudioSource of the object; a clip already playing there goes on
	/// rather than restarting.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, Transform on, bool loop = false)
	{
		if (!SharedInstance.soundON || on == null)
		{
			return;
		}

		AudioClip audioClip = getClip(clip);
		if (audioClip == null)
		{
			return;
		}

		AudioSource source = on.gameObject.GetComponent<AudioSource>();
		if (source == null)
		{
			source = on.gameObject.AddComponent<AudioSource>();
		}
		if (!sources.Contains(source))
		{
			sources.Add(source);
		}

		if (source.isPlaying && source.clip == audioClip)
		{
			return;
		}
		source.clip = audioClip;
		source.loop = loop;
		source.Play();
	}

	static AudioClip getClip(SOUND_CLIP clip)
	{
		AudioClip audioClip;
		if (!clips.TryGetValue(clip, out audioClip) || audioClip == null)
		{
			audioClip = Resources.Load<AudioClip>("SOUNDS/" + clip);
			clips[clip] = audioClip;
		}
		return audioClip;
	}
}
