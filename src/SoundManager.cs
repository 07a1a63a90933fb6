using UnityEngine;

/// <summary>
/// Singleton that plays the menu and scene sounds from Resources/Sounds on its AudioSource; created
/// lazily by Instance and kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager _Instance;
	
	private AudioSource Audio;
	
	public static SoundManager Instance
	{
		get
		{
			if (_Instance == null)
			{
				GameObject gameObject = new GameObject();
				gameObject.name = "SoundManager";
				_Instance = gameObject.AddComponent<SoundManager>();
				UnityEngine.Object.DontDestroyOnLoad(_Instance);
			}
			return _Instance;
		}
	}
	
	void Awake()
	{
		Audio = gameObject.AddComponent<AudioSource>();
	}
	
	public void PlayMenuSound(string soundName)
	{
		Play("Sounds/" + soundName);
	}
	
	public void PlaySceneSound(string sceneName, string soundName)
	{
		Play("Sounds/" + sceneName + "/" + soundName);
	}
	
	public void PlayVulnerability()
	{
		Play("Sounds/Vulnerability");
	}
	
	public void PlayPoints()
	{
		Play("Sounds/Points");
	}
	
	/// <summary>
	/// A missing clip is logged and nothing plays.
	/// </summary>
	private void Play(string path)
	{
		AudioClip clip = Resources.Load<AudioClip>(path);
		if (!clip)
		{
			Debug.LogError("SoundManager: no sound at " + path);
			return;
		}
		Audio.clip = clip;
		Audio.Play();
	}
}
