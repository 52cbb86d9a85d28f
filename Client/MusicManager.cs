/*
 * Plays looped background music on four child audio sources, choosing the track from the client
 * game state and fading battle music in and out as missile or torpedo units and groups are
 * detected and removed. Start builds the sources and subscribes to the game-state, unit, group and
 * music-volume events, and OnDestroyDone undoes both. Every source volume is a per-track factor
 * times the SoundManager music volume. The battle fade is driven frame by frame in Update through
 * IsBattleMusicPlaying and BattleFadeTimer, while the other fades are handed to
 * SoundManager.FadeToVolume.
 */
using UnityEngine;

// This class handles game music
public class MusicManager : UnitySingleton<MusicManager>
{
	[SerializeField]
	private AudioClip MenuMusic;

	[SerializeField]
	private AudioClip NormalMusic;

	[SerializeField]
	private AudioClip BattleMusic;

	[SerializeField]
	private AudioClip NewsAndDialogMusic;

	/// <summary>
	/// These stay null until Start runs, which is why OnMusicVolumeChanged and OnDestroyDone check
	/// them before use.
	/// </summary>
	AudioSource MenuSource;
	AudioSource NormalSource;
	AudioSource BattleSource;
    AudioSource NewsAndDialogSource;

    /// <summary>
    /// Each track volume is stored as a linear factor and edited through its DB property, which
    /// converts with the ToDecibelFromVolume and ToVolumeFromDecibel extensions.
    /// </summary>
    [SerializeField]
	private float _normalMusicVolume = 1f;
    [ExposeProperty]
    public float NormalMusicVolumeDB
    {
        get { return _normalMusicVolume.ToDecibelFromVolume(); }
        // After storing the value, the setter reapplies the current SoundManager music volume so
        // playing sources pick up the change at once; nothing is reapplied if no SoundManager
        // instance exists.
        set { _normalMusicVolume = value.ToVolumeFromDecibel(); if (UnitySingleton<SoundManager>.Instance != null) OnMusicVolumeChanged(UnitySingleton<SoundManager>.Instance.MusicVolume); }
    }

	[SerializeField]
	private float _battleMusicVolume = 1f;
    [ExposeProperty]
    public float BattleMusicVolumeDB
    {
        get { return _battleMusicVolume.ToDecibelFromVolume(); }
        set { _battleMusicVolume = value.ToVolumeFromDecibel(); if (UnitySingleton<SoundManager>.Instance != null) OnMusicVolumeChanged(UnitySingleton<SoundManager>.Instance.MusicVolume); }
    }

    [SerializeField]
    private float _menuMusicVolume = 1f;
    [ExposeProperty]
    public float MenuMusicVolumeDB
    {
        get { return _menuMusicVolume.ToDecibelFromVolume(); }
        set { _menuMusicVolume = value.ToVolumeFromDecibel(); if (UnitySingleton<SoundManager>.Instance != null) OnMusicVolumeChanged(UnitySingleton<SoundManager>.Instance.MusicVolume); }
    }

    [SerializeField]
    private float _newsMusicVolume = 1f;
    [ExposeProperty]
    public float NewsMusicVolumeDB
    {
        get { return _newsMusicVolume.ToDecibelFromVolume(); }
        set { _newsMusicVolume = value.ToVolumeFromDecibel(); if (UnitySingleton<SoundManager>.Instance != null) OnMusicVolumeChanged(UnitySingleton<SoundManager>.Instance.MusicVolume); }
    }

    [SerializeField]
    private float _dialogMusicVolume = 1f;
    [ExposeProperty]
    public float DialogMusicVolumeDB
    {
        get { return _dialogMusicVolume.ToDecibelFromVolume(); }
        set { _dialogMusicVolume = value.ToVolumeFromDecibel(); if (UnitySingleton<SoundManager>.Instance != null) OnMusicVolumeChanged(UnitySingleton<SoundManager>.Instance.MusicVolume); }
    }

	/// <summary>
	/// Length in seconds of the battle fade in Update; MenuFadeTime is the duration for every
	/// FadeToVolume call, not only the menu ones.
	/// </summary>
	[SerializeField]
	private float BattleFadeTime = 3f;
	[SerializeField]
	private float MenuFadeTime = 3f;

	/// <summary>
	/// Counts up from 0 to BattleFadeTime while battle music fades in, and down from BattleFadeTime
	/// to 0 while it fades out.
	/// </summary>
	private float BattleFadeTimer;

	private bool IsBattleMusicPlaying;

	private bool IsDialogMusicPlaying;


	private void Start()
	{
        // Each source sits on its own child GameObject so OnDestroyDone can destroy it as a unit.
        GameObject source = new GameObject("Menu Music Audio Source");
        source.transform.parent = transform;
        MenuSource = source.AddComponent<AudioSource>();
		MenuSource.playOnAwake = false;
		MenuSource.clip = MenuMusic;
		MenuSource.loop = true;

        source = new GameObject("Normal Audio Source");
        source.transform.parent = transform;
        NormalSource = source.AddComponent<AudioSource>();
		NormalSource.playOnAwake = false;
		NormalSource.clip = NormalMusic;
		NormalSource.loop = true;

        source = new GameObject("Battle Audio Source");
        source.transform.parent = transform;
        BattleSource = source.AddComponent<AudioSource>();
		BattleSource.playOnAwake = false;
		BattleSource.clip = BattleMusic;
		BattleSource.loop = true;

        source = new GameObject("News And Dialog Audio Source");
        source.transform.parent = transform;
        NewsAndDialogSource = source.AddComponent<AudioSource>();
        NewsAndDialogSource.playOnAwake = false;
        NewsAndDialogSource.clip = NewsAndDialogMusic;
        NewsAndDialogSource.loop = true;

		// GameManager, UnitManager and SoundManager instances must already exist here or these
		// subscriptions throw.
		UnitySingleton<GameManager>.Instance.OnGameStateChanged += OnGameStateChanged;
		UnitManager.Instance.OnUnitAdded += OnDetectedUnitAdded;
		UnitManager.Instance.OnUnitRemoved += OnDetectedUnitRemoved;
		UnitManager.Instance.OnGroupAdded += OnDetectedGroupAdded;
		UnitManager.Instance.OnGroupRemoved += OnDetectedGroupRemoved;

        UnitySingleton<SoundManager>.Instance.MusicVolumeChanged += OnMusicVolumeChanged;
	}

	private void Update()
	{
		if (IsBattleMusicPlaying)
		{
            // Fade-in: with BattleFadeTime 3 and a timer of 1.5, amount is 0.5 and the volume is
            // half the battle volume times the music volume. Once the timer passes BattleFadeTime
            // the volume is no longer touched here.
            if (BattleFadeTimer <= BattleFadeTime)
            {
                float amount = Mathf.InverseLerp(0, BattleFadeTime, BattleFadeTimer);
                BattleSource.volume = (Mathf.Lerp(0, 1, amount) * _battleMusicVolume) * UnitySingleton<SoundManager>.Instance.MusicVolume;
                BattleFadeTimer += Time.deltaTime;
            }
		}
		else if (BattleSource.isPlaying && BattleFadeTimer > 0)
		{
            // Fade-out makes the volume fraction equal timer divided by BattleFadeTime: a timer of
            // 1 with BattleFadeTime 3 gives amount 2/3 and a fraction of 1/3.
            float amount = Mathf.InverseLerp(BattleFadeTime, 0, BattleFadeTimer);
			BattleSource.volume = (Mathf.Lerp(1, 0, amount) * _battleMusicVolume) * UnitySingleton<SoundManager>.Instance.MusicVolume;
			BattleFadeTimer -= Time.deltaTime;
			// Stopping when the timer reaches zero also ends this branch, since it requires a
			// positive timer.
			if (BattleFadeTimer <= 0)
				BattleSource.Stop();
		}
    }

	/// <summary>
	/// Managers may already be destroyed at this point, hence the null checks before unsubscribing.
	/// </summary>
	protected override void OnDestroyDone()
	{
        if (MenuSource != null)
            DestroyImmediate(MenuSource.gameObject);

        if (NormalSource != null)
            DestroyImmediate(NormalSource.gameObject);

        if (BattleSource != null)
            DestroyImmediate(BattleSource.gameObject);

        if (NewsAndDialogSource != null)
            DestroyImmediate(NewsAndDialogSource.gameObject);

        if (UnitySingleton<GameManager>.Instance != null)
        {
            UnitySingleton<GameManager>.Instance.OnGameStateChanged -= OnGameStateChanged;
        }

		if (UnitManager.Instance != null)
		{
			UnitManager.Instance.OnUnitAdded -= OnDetectedUnitAdded;
			UnitManager.Instance.OnUnitRemoved -= OnDetectedUnitRemoved;
			UnitManager.Instance.OnGroupAdded -= OnDetectedGroupAdded;
			UnitManager.Instance.OnGroupRemoved -= OnDetectedGroupRemoved;
		}

		if (UnitySingleton<SoundManager>.Instance != null)
		{
			UnitySingleton<SoundManager>.Instance.MusicVolumeChanged -= OnMusicVolumeChanged;
		}
	}

	private void OnDetectedUnitAdded(BaseUnit unit)
	{
		if (unit.IsMissileOrTorpedo)
			PlayBattleMusic();
	}

	private void OnDetectedUnitRemoved(BaseUnit unit)
	{
		// Battle music stops only when the removed unit is a missile or torpedo and UnitManager
		// reports no missiles left.
		if (unit.IsMissileOrTorpedo && !UnitManager.Instance.HasMissiles())
			StopBattleMusic();
	}

	private void OnDetectedGroupAdded(BaseGroup group)
	{
		if (group.IsMissileOrTorpedoGroup)
			PlayBattleMusic();
	}

	private void OnDetectedGroupRemoved(BaseGroup group)
	{
		if (group.IsMissileOrTorpedoGroup && !UnitManager.Instance.HasMissiles())
			StopBattleMusic();
	}

	private void PlayGameMusic()
	{
		// Starting the normal track fades out menu music and also sends any battle music into its
		// fade-out.
		if (!NormalSource.isPlaying)
		{
			StopMenuMusic();
            NormalSource.volume =  (_normalMusicVolume * UnitySingleton<SoundManager>.Instance.MusicVolume);
			NormalSource.Play();
			StopBattleMusic();
		}
	}

	private void StopGameMusic()
	{
		if (NormalSource.isPlaying)
		{
			StopBattleMusic();
			// The normal source is faded to zero by SoundManager but not stopped here.
			UnitySingleton<SoundManager>.Instance.FadeToVolume(NormalSource, 0f, MenuFadeTime);
		}
	}

	private void PlayMenuMusic()
	{
		if (!MenuSource.isPlaying)
		{
			StopGameMusic();
            MenuSource.volume = (_menuMusicVolume * UnitySingleton<SoundManager>.Instance.MusicVolume);
			// Menu music always restarts from the beginning.
			MenuSource.time = 0;
			MenuSource.Play();
		}
	}

	private void StopMenuMusic()
	{
		if (MenuSource.isPlaying)
		{	
			UnitySingleton<SoundManager>.Instance.FadeToVolume(MenuSource, 0f, MenuFadeTime);
		}
	}

	private void PlayBattleMusic()
	{
		// Repeated calls while the flag is set do nothing. If the source is still playing mid
		// fade-out, the timer is kept, so the fade-in resumes from the current level, e.g. from
		// one third volume at timer 1 with BattleFadeTime 3.
		if (!IsBattleMusicPlaying)
		{
			IsBattleMusicPlaying = true;
			if (!BattleSource.isPlaying)
			{
				// Battle music starts at the normal track's playback position and at zero volume,
				// so Update fades it in over the running normal track.
				BattleSource.time = NormalSource.time;
				BattleSource.volume = 0f;
				BattleFadeTimer = 0;
				BattleSource.Play();
			}
		}
	}

	private void StopBattleMusic()
	{
		if (IsBattleMusicPlaying)
		{
			IsBattleMusicPlaying = false;
			// Setting the timer to BattleFadeTime makes Update fade out from full battle volume.
			BattleFadeTimer = BattleFadeTime;			
		}
	}

    private void PlayNewsMusic()
    {
        // Clearing the dialog flag makes OnMusicVolumeChanged use the news volume for this shared
        // source.
        IsDialogMusicPlaying = false;
        if (!NewsAndDialogSource.isPlaying)
        {
            StopMenuMusic();
            NewsAndDialogSource.volume = (_newsMusicVolume * UnitySingleton<SoundManager>.Instance.MusicVolume);
            NewsAndDialogSource.Play();
        }
    }

    private void PlayDialogMusic()
    {
        // Dialog reuses the news source: it is started if needed, then faded to the dialog volume
        // over MenuFadeTime.
        PlayNewsMusic();
        IsDialogMusicPlaying = true;
        UnitySingleton<SoundManager>.Instance.FadeToVolume(NewsAndDialogSource, (_dialogMusicVolume * UnitySingleton<SoundManager>.Instance.MusicVolume), MenuFadeTime);
    }

    private void StopNewsAndDialogMusic()
    {
        if (NewsAndDialogSource.isPlaying)
        {
            UnitySingleton<SoundManager>.Instance.FadeToVolume(NewsAndDialogSource, 0f, MenuFadeTime);
        }
    }

	private void OnGameStateChanged(EClientGameState newState)
	{
		// Menu and in-game states first stop news and dialog music; game won or lost only fades
		// out game music; unlisted states leave the music unchanged.
		switch (newState)
		{
            case EClientGameState.Menu:
				StopNewsAndDialogMusic();
				PlayMenuMusic();
				break;

			case EClientGameState.GameLoading:
				StopMenuMusic();
				break;

            case EClientGameState.ReadingNewspaper:
		        PlayNewsMusic();
		        break;

            case EClientGameState.Dialog:
                PlayDialogMusic();
                break;

			case EClientGameState.WaitingToStartGame:
			case EClientGameState.GameActive:
				StopNewsAndDialogMusic();
				PlayGameMusic();
				break;

            case EClientGameState.GameWon:
            case EClientGameState.GameLost:
				StopGameMusic();
				break;

			case EClientGameState.Credits:
				StopNewsAndDialogMusic();
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Only sources that are playing are rescaled. A battle fade still running in Update overwrites
	/// the battle volume on the next frame.
	/// </summary>
	private void OnMusicVolumeChanged(float volume)
	{
		if (NormalSource != null && NormalSource.isPlaying)
            NormalSource.volume = _normalMusicVolume * volume;
		if (BattleSource != null && BattleSource.isPlaying)
            BattleSource.volume = _battleMusicVolume * volume;
		if (MenuSource != null && MenuSource.isPlaying)
            MenuSource.volume = _menuMusicVolume * volume;
		if (NewsAndDialogSource != null && NewsAndDialogSource.isPlaying)
            NewsAndDialogSource.volume = (IsDialogMusicPlaying ? _dialogMusicVolume : _newsMusicVolume) * volume;
	}
}
