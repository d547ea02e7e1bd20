using UnityEngine;

/// <summary>
/// Plays the game's sounds; the Audio table gives the clip path for each sound's name.
/// </summary>
public class AudioManager
{
	private static AudioManager m_AudioManager = null;
	public static AudioManager Instance
	{
		get
		{
			if (m_AudioManager == null)
			{
				m_AudioManager = new AudioManager();
			}
			return m_AudioManager;
		}
	}

	public void PlayEffects(GameObject obj, string name)
	{
		PlayEffects(obj, name, 1f);
	}

	/// <summary>
	/// Plays the named sound on obj, through an AudioSource added there when it has none.
	/// </summary>
	public void PlayEffects(GameObject obj, string name, float volume)
	{
		DB_Audio audio = DatabaseManager.Instance.GetAudioByName(name);
		AudioSource source = obj.GetComponent<AudioSource>();
		if (source == null)
		{
			source = obj.AddComponent<AudioSource>();
		}
		// InstantiateObject hands back the cached clip itself, loading it on first use.
		source.clip = AssetManager.InstantiateObject(audio.Path) as AudioClip;
		source.volume = volume;
		source.Play();
	}
}
