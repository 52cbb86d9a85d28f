using System;
using UnityEngine;
using RALRENOR.NavalWar.NWComms;

[Serializable]
public class EnginePitch
{
	public GameConstants.UnitSpeedType SpeedType;
	public float Pitch;
	
	public EnginePitch(GameConstants.UnitSpeedType speedType, float pitch)
	{
		SpeedType = speedType;
		Pitch = pitch;
	}
}

[AddComponentMenu("Audio/Engine Sound")]
[RequireComponent(typeof(AudioSource))]
public class EngineSound : MonoBehaviour
{
	public EnginePitch[] EnginePitch = new EnginePitch[]
	{
		new EnginePitch(GameConstants.UnitSpeedType.Stopped,                 0.0f),
		new EnginePitch(GameConstants.UnitSpeedType.FlankAstern,          0.2f),
		new EnginePitch(GameConstants.UnitSpeedType.HalfAstern,           0.66f),
		new EnginePitch(GameConstants.UnitSpeedType.Slow,            1.0f),
		new EnginePitch(GameConstants.UnitSpeedType.CombatSpeed,          1.5f),
		new EnginePitch(GameConstants.UnitSpeedType.Full,            2.0f),
		new EnginePitch(GameConstants.UnitSpeedType.Flank,           2.5f)
	};
		
	public float TransitionTime = 2f;
	
	float _startVolume = 1f;
	
	// Use this for initialization
	void Start()
	{
		_startVolume = audio.volume;
		audio.volume *= UnitySingleton<SoundManager>.Instance.CoolViewVolume;
		UnitySingleton<SoundManager>.Instance.CoolViewVolumeChanged += OnVolumeChanged;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (_CurrentEnginePitch != _TargetEnginePitch)
		{
			_SpeedChangeTimer += Time.deltaTime;
			audio.pitch = Mathf.Lerp(_CurrentEnginePitch, _TargetEnginePitch, _SpeedChangeTimer / TransitionTime);
			if (audio.pitch == _TargetEnginePitch)
			{
				_CurrentEnginePitch = _TargetEnginePitch;
			}
		}
	}
	
	void OnDestroy()
	{
		if (UnitySingleton<SoundManager>.Instance != null)
			UnitySingleton<SoundManager>.Instance.CoolViewVolumeChanged -= OnVolumeChanged;
	}
	
	float _CurrentEnginePitch;
	float _TargetEnginePitch;
	float _SpeedChangeTimer;
	GameConstants.UnitSpeedType _CurrentSpeed;

	public void SetSpeed(GameConstants.UnitSpeedType speedType)
	{
		if (_CurrentSpeed != speedType && speedType != GameConstants.UnitSpeedType.None)
		{
			_CurrentSpeed = speedType;
			_SpeedChangeTimer = 0f;
			_TargetEnginePitch = GetEnginePitch(speedType);
		}
	}
	
	public void SetSpeed(GameConstants.UnitSpeedType speedType, bool transition)
	{
		if (transition)
		{
			SetSpeed(speedType);
		}
		else
		{
			_CurrentEnginePitch = _TargetEnginePitch = GetEnginePitch(speedType);
			audio.pitch = _CurrentEnginePitch;
		}
	}
	
	float GetEnginePitch(GameConstants.UnitSpeedType speedType)
	{
		if (EnginePitch != null)
		{
			foreach(EnginePitch pitch in EnginePitch)
			{
				if (pitch.SpeedType == speedType)
					return pitch.Pitch;
			}
		}
		
		return 1f;
	}
	
	void OnVolumeChanged(float volume)
	{
		audio.volume = _startVolume * volume;
	}
}
