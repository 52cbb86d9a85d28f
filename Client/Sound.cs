/*
 * Plays one of a set of clips with a random volume and pitch, scaled by the SoundManager's 3D,
 * music or GUI volume. Play(AudioSource) does the work on a given source. The parameterless and
 * positional overloads create a temporary GameObject with its own AudioSource and destroy it after
 * the clip ends, unless the sound loops. PlaySource and _ownsSource remember the last source used
 * so Stop and FadeToVolume can act on it. Looping sounds subscribe OnVolumeChanged, so later
 * category volume changes rescale them. MinTimeSinceLastPlay throttles repeated calls using
 * _playTime.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class Sound
{
    public AudioClip[] AudioClips;
    public bool Loop;
    public bool Is3DSound;
    public bool IsMusic;

    public float MinVolume = 1;
    public float MaxVolume = 1;

    /// <summary>
    /// Decibel bounds. A value of zero or more replaces the matching linear MinVolume/MaxVolume
    /// bound, while the default -1 leaves the linear bound in force.
    /// </summary>
    public float MinVolumeDB = -1;
    public float MaxVolumeDB = -1;

    public float MinPitch = 1;
    public float MaxPitch = 1;
    /// <summary>
    /// Seconds that must pass after a play started before another play is allowed; zero disables
    /// the throttle.
    /// </summary>
    public float MinTimeSinceLastPlay;
    /// <summary>
    /// Time.time of the last successful play. Zero means it has never played, and both throttle
    /// checks then apply no restriction.
    /// </summary>
    private float _playTime;
    /// <summary>
    /// The random volume before the category multiplier, kept so OnVolumeChanged can rescale it.
    /// For example, 0.8 picked with GUI volume 0.5 plays at 0.4, and a later GUI change to 1 sets
    /// 0.8.
    /// </summary>
    private float _playVolume = 1;
    /// <summary>
    /// True when the current PlaySource's GameObject was created by this Sound, so Stop may destroy
    /// it.
    /// </summary>
    private bool _ownsSource;

    public Sound()
    {
    }

    public Sound(AudioClip clip)
    {
        AudioClips = new[] {clip};
    }

    public AudioSource PlaySource { get; private set; }

    public bool IsPlaying
    {
        // The clip test makes a source that has since been given a clip outside AudioClips count
        // as not playing this sound.
        get { return PlaySource != null && PlaySource.isPlaying && HasClip(PlaySource.clip); }
    }

    ~Sound()
    {
        UnitySingleton<SoundManager>.Instance.GUIVolumeChanged -= OnVolumeChanged;
        UnitySingleton<SoundManager>.Instance.CoolViewVolumeChanged -= OnVolumeChanged;
    }

    public bool HasClip(AudioClip clip)
    {
        if (AudioClips != null && AudioClips.Any(audioClip => audioClip == clip))
        {
            return true;
        }
        return false;
    }

    public bool HasAnyClips()
    {
        return AudioClips != null && AudioClips.Length > 0;
    }

    public void SetClip(AudioClip clip)
    {
        AudioClips = new[] {clip};
    }

    public void Play()
    {
        var sourceGo = new GameObject("One shot audio");
        var source = sourceGo.AddComponent<AudioSource>();
        // _ownsSource is set here because Play(AudioSource) does not set it.
        Play(source);
        if (PlaySource == source)
        {
            _ownsSource = true;
        }
        // A null clip means Play(source) returned early, either throttled or without clips, so the
        // empty GameObject is removed at once. Looping sources stay until Stop destroys them.
        if (source.clip != null)
        {
            if (!Loop)
            {
                Object.Destroy(sourceGo, source.clip.length);
            }
        }
        else
        {
            Object.Destroy(sourceGo);
        }
    }

    public void Play(AudioSource source)
    {
        // Calling again while the same source already plays one of these clips does nothing, so
        // repeated calls don't restart the sound.
        if (PlaySource == source && source.isPlaying && HasClip(source.clip))
        {
            return;
        }
        if (_playTime > 0)
        {
            // With MinTimeSinceLastPlay 0.5 and a last play at 10.0, a call at 10.3 gives 0.3 <
            // 0.5 and is ignored.
            if ((Time.time - _playTime) + float.Epsilon < MinTimeSinceLastPlay)
            {
                return;
            }
        }
        if (AudioClips != null && AudioClips.Length > 0)
        {
            // Random.Range with int bounds excludes the maximum, so any index from 0 to Length-1
            // can be picked.
            source.clip = AudioClips[Random.Range(0, AudioClips.Length)];

            float min = MinVolume;
            float max = MaxVolume;

            if (MinVolumeDB >= 0)
                min = ExtensionHelper.ToVolumeFromDecibel(MinVolumeDB);
            if (MaxVolumeDB >= 0)
                max = ExtensionHelper.ToVolumeFromDecibel(MaxVolumeDB);

            source.volume = Random.Range(min, max);

            source.pitch = Random.Range(MinPitch, MaxPitch);
            source.loop = Loop;

            _playVolume = source.volume;

            if (Loop && PlaySource != null && PlaySource != source)
            {
                Stop();
            }
            RemoveVolumeHandlers();
            PlaySource = source;
            // Is3DSound takes precedence over IsMusic, and anything else uses GUI volume. Only
            // looping sounds subscribe to later volume changes.
            if (UnitySingleton<SoundManager>.Instance != null)
            {
                if (Is3DSound)
                {
                    source.volume *= UnitySingleton<SoundManager>.Instance.CoolViewVolume;
                    if (Loop)
                    {
                        UnitySingleton<SoundManager>.Instance.CoolViewVolumeChanged += OnVolumeChanged;
                    }
                }
                else if (IsMusic)
                {
                    source.volume *= UnitySingleton<SoundManager>.Instance.MusicVolume;
                    if (Loop)
                    {
                        UnitySingleton<SoundManager>.Instance.MusicVolumeChanged += OnVolumeChanged;
                    }
                }
                else
                {
                    source.volume *= UnitySingleton<SoundManager>.Instance.GUIVolume;
                    if (Loop)
                    {
                        UnitySingleton<SoundManager>.Instance.GUIVolumeChanged += OnVolumeChanged;
                    }
                }
            }
            // Rewinds so a reused source starts the newly chosen clip from the beginning.
            source.time = 0;
            source.Play();
            _playTime = Time.time;
        }
    }

    public AudioSource Play(Vector3 worldPosition, float minDistance, float maxDistance)
    {
        return Play(null, worldPosition, minDistance, maxDistance);
    }

    /// <summary>
    /// Creates a positioned one-shot source and returns it, or returns null when throttled or
    /// without clips. The position is written as localPosition, so it is a world position only when
    /// parent is null and is otherwise relative to parent. There is no music category here: non-3D
    /// sounds use GUI volume.
    /// </summary>
    public AudioSource Play(Transform parent, Vector3 worldPosition, float minDistance, float maxDistance)
    {
        if (MinTimeSinceLastPlay > 0 && _playTime != 0 && (Time.time - _playTime) < MinTimeSinceLastPlay)
        {
            return null;
        }
        if (AudioClips != null && AudioClips.Length > 0)
        {
            AudioClip clip = AudioClips[Random.Range(0, AudioClips.Length)];
            var gameObject = new GameObject("One shot audio");
            gameObject.transform.parent = parent;
            gameObject.transform.localPosition = worldPosition;
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;

            float min = MinVolume;
            float max = MaxVolume;

            if (MinVolumeDB >= 0)
                min = ExtensionHelper.ToVolumeFromDecibel(MinVolumeDB);
            if (MaxVolumeDB >= 0)
                max = ExtensionHelper.ToVolumeFromDecibel(MaxVolumeDB);

            source.volume = Random.Range(min, max);

            source.pitch = Random.Range(MinPitch, MaxPitch);
            source.loop = Loop;
            source.minDistance = minDistance;
            source.maxDistance = maxDistance;

            _playVolume = source.volume;

            RemoveVolumeHandlers();
            PlaySource = source;
            _ownsSource = true;

            if (Is3DSound)
            {
                source.volume *= UnitySingleton<SoundManager>.Instance.CoolViewVolume;
                if (Loop)
                {
                    UnitySingleton<SoundManager>.Instance.CoolViewVolumeChanged += OnVolumeChanged;
                }
            }
            else
            {
                source.volume *= UnitySingleton<SoundManager>.Instance.GUIVolume;
                if (Loop)
                {
                    UnitySingleton<SoundManager>.Instance.GUIVolumeChanged += OnVolumeChanged;
                }
            }
            source.Play();
            // Non-looping sources destroy themselves after the clip's length; looping ones live
            // until Stop.
            if (!source.loop)
                Object.Destroy(gameObject, clip.length);
            _playTime = Time.time;
            return source;
        }
        return null;
    }

    public void Stop()
    {
        if (PlaySource != null)
        {
            // Stops the source only if it still plays one of this sound's clips, leaving a source
            // that has been reused alone.
            if (PlaySource.isPlaying && HasClip(PlaySource.clip))
            {
                PlaySource.Stop();
            }

            // Sources passed in by callers are never destroyed, only sources this Sound created.
            if (_ownsSource)
            {
                Object.Destroy(PlaySource.gameObject);
                _ownsSource = false;
            }

            RemoveVolumeHandlers();
            PlaySource = null;
        }
    }

    private void RemoveVolumeHandlers()
    {
        SoundManager manager = UnitySingleton<SoundManager>.Instance;
        if (manager != null)
        {
            manager.GUIVolumeChanged -= OnVolumeChanged;
            manager.CoolViewVolumeChanged -= OnVolumeChanged;
            manager.MusicVolumeChanged -= OnVolumeChanged;
        }
    }

    public void FadeToVolume(float toVolume, float duration)
    {
        // Does nothing unless this sound is playing. Without a SoundManager the volume jumps
        // straight to toVolume, and a target of zero or less stops the sound.
        if (IsPlaying)
        {
            if (UnitySingleton<SoundManager>.Instance != null)
            {
                UnitySingleton<SoundManager>.Instance.FadeToVolume(this, toVolume, duration);
            }
            else
            {
                PlaySource.volume = toVolume;
                if (toVolume <= 0)
                {
                    Stop();
                }
            }
        }
    }

    /// <summary>
    /// Handler for category volume events: volume is the new category multiplier applied to
    /// _playVolume.
    /// </summary>
    private void OnVolumeChanged(float volume)
    {
        if (PlaySource != null && PlaySource.isPlaying)
        {
            PlaySource.volume = _playVolume*volume;
        }
    }
}
