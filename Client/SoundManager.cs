/*
 * Keeps three volume levels (GUI, CoolView and music) and raises a matching event whenever one
 * changes. Decibel properties convert through float extension methods. Start loads the levels from
 * OptionsManager, so earlier subscribers receive those values. FadeToVolume runs coroutines that
 * ramp an AudioSource or Sound linearly and stop it once the target is zero or below.
 */
using UnityEngine;
using System;
using System.Collections;

[AddComponentMenu("Manager/Sound Manager")]
public class SoundManager : UnitySingleton<SoundManager>
{
	public delegate void EventHandler(float v);
	
	private float _GUIVolume = 1.0f;
	private float _CoolViewVolume = 1.0f;
	private float _MusicVolume = 1.0f;
	
	public event EventHandler MusicVolumeChanged;
	public event EventHandler GUIVolumeChanged;
	public event EventHandler CoolViewVolumeChanged;
	
	[ExposeProperty]	
	public float GUIVolume
	{
		get { return _GUIVolume; }
		set { 
			// The raw value is compared before clamping. A negative value is stored as 0, and the
			// event receives the clamped value.
			if(_GUIVolume != value) {
				_GUIVolume = Mathf.Max(0, value);
				if(GUIVolumeChanged != null) {
					GUIVolumeChanged(_GUIVolume);
				}
			}
		}
	}
	
	[ExposeProperty]
	public float GUIVolumeDB
	{
		get { return GUIVolume.ToDecibelFromVolume(); }
		set { GUIVolume = value.ToVolumeFromDecibel(); }
	}
	
	[ExposeProperty]
	public float CoolViewVolume
	{
		get { return _CoolViewVolume; }
		set { 
			if(_CoolViewVolume != value) {
				_CoolViewVolume = Mathf.Max(0, value);
				if(CoolViewVolumeChanged != null) {
					CoolViewVolumeChanged(_CoolViewVolume);
				}
			}
		}
	}
	
	[ExposeProperty]
	public float CoolViewVolumeDB
	{
		get { return CoolViewVolume.ToDecibelFromVolume(); }
		set { CoolViewVolume = value.ToVolumeFromDecibel(); }
	}
	
	[ExposeProperty]	
	public float MusicVolume
	{
		get { return _MusicVolume; }
		set { 
			if(_MusicVolume != value) {
				_MusicVolume = Mathf.Max(0, value);
				if(MusicVolumeChanged != null) {
					MusicVolumeChanged(_MusicVolume);
				}
			}
		}
	}
	
	[ExposeProperty]
	public float MusicVolumeDB
	{
		get { return MusicVolume.ToDecibelFromVolume(); }
		set { MusicVolume = value.ToVolumeFromDecibel(); }
	}
	
	void Start() {
		GUIVolume = OptionsManager.Instance.Audio.GUIVolume;
		CoolViewVolume = OptionsManager.Instance.Audio.CoolViewVolume;
		MusicVolume = OptionsManager.Instance.Audio.MusicVolume;
	}
	
	public void FadeToVolume(AudioSource source, float toVolume, float duration) {
		StartCoroutine(FadeToVolumeRoutine(source, toVolume, duration));
	}
	
	public void FadeToVolume(Sound sound, float toVolume, float duration) {
		StartCoroutine(FadeToVolumeRoutine(sound, toVolume, duration));
	}
	
	/// <summary>
	/// Interpolates from the volume the source has when the coroutine starts. For example, fading
	/// from 1 to 0 over 2 s gives 0.75 after 0.5 s.
	/// </summary>
	private IEnumerator FadeToVolumeRoutine(AudioSource source, float toVolume, float duration) {			
		float startTime = Time.time;
		float endTime = startTime + duration;
		float fromVolume = source.volume;
		
		// With a zero or negative duration the loop never runs, and the target is applied at once.
		while(Time.time < endTime)
		{
			float timeSlice = (Time.time - startTime) / duration;
			
			source.volume = Mathf.Lerp(fromVolume, toVolume, timeSlice);
			
			yield return null;
		}
		
		// Set exactly after the loop because the last frame's interpolation usually stops short of
		// the target.
		source.volume = toVolume;
		if(toVolume <= 0) {
			source.Stop();
		}
	}
	
	private IEnumerator FadeToVolumeRoutine(Sound sound, float toVolume, float duration) {
		if(sound.PlaySource != null) {
			// Waits for the source fade to finish. Without a PlaySource there is no wait, and the
			// Sound is stopped at once if the target is zero or below.
			yield return StartCoroutine(FadeToVolumeRoutine(sound.PlaySource, toVolume, duration));
		}
		
		if(toVolume <= 0)
		{
			sound.Stop();
		}
	}
}
