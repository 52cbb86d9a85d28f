/*
 * Loads, applies and saves audio and graphics settings through PreviewLabs.PlayerPrefs.
 * OptionsManager, a singleton, creates a GraphicsOptions component and an AudioOptions on Awake.
 * On Start it loads both, and writes Medium-quality defaults if no prefs file exists yet. Saving
 * waits until any resolution change has finished.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class AudioOptions
{
	private float _guiVolume;
	private float _coolViewVolume;
	private float _musicVolume;
	
	public AudioOptions()
	{
	}
	
	/// <summary>
	/// Not cached: reads and writes the global AudioListener volume directly.
	/// </summary>
	public float MasterVolume
	{
		get
		{
			return AudioListener.volume;
        }
		set
		{
			AudioListener.volume = value;
		}
	}	
	
	public float GUIVolume
	{
		get 
		{			
			return _guiVolume;
		}
		set 
		{
			_guiVolume = value;
			// Without a SoundManager, the value is only cached here.
			if (SoundManager.Instance != null)
			{
				SoundManager.Instance.GUIVolume = _guiVolume;
			}
		}
	}
	
	public float CoolViewVolume
	{
		get 
		{
			return _coolViewVolume;
		}
		set 
		{
			_coolViewVolume = value;
			if (SoundManager.Instance != null)
			{
				SoundManager.Instance.CoolViewVolume = _coolViewVolume;
			}
		}
	}
	
	public float MusicVolume
	{
		get 
		{
			return _musicVolume;
		}
		set 
		{
			_musicVolume = value;
			if (SoundManager.Instance != null)
			{
				SoundManager.Instance.MusicVolume = _musicVolume;
			}
		}
	}
	
	/// <summary>
	/// Missing keys default to 1.0, and assigning through the properties applies each value.
	/// </summary>
	public void LoadOptions()
	{
		MasterVolume = PreviewLabs.PlayerPrefs.GetFloat("Audio/MasterVolume", 1.0f);
		GUIVolume = PreviewLabs.PlayerPrefs.GetFloat ("Audio/GUIVolume", 1.0f);
		// CoolViewVolume uses the "Audio/3DVolume" key, the same one SaveOptions writes.
		CoolViewVolume = PreviewLabs.PlayerPrefs.GetFloat ("Audio/3DVolume", 1.0f);
		MusicVolume = PreviewLabs.PlayerPrefs.GetFloat("Audio/MusicVolume", 1.0f);
	}
	
	public void SaveOptions()
	{
		PreviewLabs.PlayerPrefs.SetFloat("Audio/MasterVolume", MasterVolume);
		PreviewLabs.PlayerPrefs.SetFloat("Audio/GUIVolume", GUIVolume);
		PreviewLabs.PlayerPrefs.SetFloat("Audio/3DVolume", CoolViewVolume);
		PreviewLabs.PlayerPrefs.SetFloat("Audio/MusicVolume", MusicVolume);;
	}
}

public class OptionsManager : UnitySingleton<OptionsManager>
{
	public GraphicsOptions Graphics { get; private set; }
	public AudioOptions Audio { get; private set; }
	
	private bool _Initialized = false;
	/// <summary>
	/// False while a resolution change is in progress, even after loading has finished.
	/// </summary>
	public bool IsInitialized { get { return (_Initialized && !Graphics.ResolutionChanging); } }
	
	public delegate void EventHandler();
	
	protected override void AwakeDone()
	{
		Graphics = gameObject.AddComponent<GraphicsOptions>();
		Audio = new AudioOptions();
	}
	
	private void Start()
	{
		_Initialized = false;
		StartCoroutine(Init());
	}
	
	public void SaveOptions()
	{
        StartCoroutine(_SaveOptions());
    }

        /// <summary>
        /// Polls once per frame until the resolution change ends, then writes both option sets and
        /// flushes.
        /// </summary>
        private IEnumerator _SaveOptions()
        {
            while (Graphics.ResolutionChanging)
            {
                yield return null;
            }
            Audio.SaveOptions();
			Graphics.SaveOptions();
       		PreviewLabs.PlayerPrefs.Flush();
	}
	
	private IEnumerator Init()
	{
		if (_Initialized)
		{
			Debug.LogWarning("OptionsManager already initialized!");
			yield break;
		}

		Audio.LoadOptions();
		Graphics.LoadOptions();
		
		//We don't have a playerpref values stored yet, store defaults
		if (!PreviewLabs.PlayerPrefs.FileCreated())
		{
			Graphics.SetGraphicsQuality(GraphicsOptions.Quality.Medium);
            // This starts a coroutine, so the write can finish after _Initialized is set below.
            SaveOptions();
        }

        // Init never yields on this path, so this runs within Start's StartCoroutine call.
        _Initialized = true;
    }
}
