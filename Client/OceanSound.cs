using UnityEngine;

[AddComponentMenu("Audio/Ocean Sound")]
[RequireComponent(typeof(AudioSource))]
public class OceanSound : MonoBehaviour
{
	
	public Transform Camera;
	
	public float oceanHeight;
	public float maxDistanceM = 100f;
	private float maxDistanceU;
	public float minVolume;
	public float maxVolume = 1f;
	
	public bool MuteUnderWater = true;
	public float underWaterFactor = 0.2f;

	// Use this for initialization
	void Start()
	{
		maxDistanceU = maxDistanceM * .03125f;
	}
	
	// Update is called once per frame
	void Update()
	{

		if (!Camera)
			return;
		
		if (IsUnderWater() && MuteUnderWater)
		{	// Mute for submarines
			audio.volume = 0f;
		}
		else
		{
			maxDistanceU = maxDistanceM * .03125f;
			transform.position = new Vector3(Camera.position.x, oceanHeight, Camera.position.z);
			
			float distance = Mathf.Abs(Camera.position.y - oceanHeight);
			float t = Mathf.InverseLerp(0f, maxDistanceU, distance);
			
			audio.volume = Mathf.Lerp(maxVolume, minVolume, t) * UnitySingleton<SoundManager>.Instance.CoolViewVolume;
		
			if (IsUnderWater())
				audio.volume *= underWaterFactor;
		}
	}
	
	bool IsUnderWater()
	{
		return Camera.position.y < oceanHeight;
	}
}
