using UnityEngine;

/// <summary>
/// The music object: one instance, kept across scenes, playing its AudioSource as "MusicOn" says.
/// </summary>
public class BackgroundMusicManager : MonoBehaviour
{
	static BackgroundMusicManager instance;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Called at each level start; does nothing when there is no music object.
	/// </summary>
	public static void NewLevelLoaded()
	{
		if (instance == null)
		{
			return;
		}
		var source = instance.GetComponent<AudioSource>();
		int musicOn = PlayerPrefs.HasKey("MusicOn") ? PlayerPrefs.GetInt("MusicOn") : 1;
		source.volume = musicOn == 1 ? 1 : 0;
		if (musicOn == 1 && !source.isPlaying)
		{
			source.Play();
		}
	}
}
