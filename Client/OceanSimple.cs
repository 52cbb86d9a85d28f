// Ocean renderer.
// Attached to water object.
using UnityEngine;

/// <summary>
/// The visible quad is re-centred under the followed object each frame, and its texture size grows
/// with the object's height; it is hidden whenever the view manager reports the camera as
/// underwater.
/// </summary>
public class OceanSimple : MonoBehaviour 
{
	
	public Transform ObjectToFollow;
	private Light _LightSource;
	
	public Transform OceanAdvanced;			// pixel shader ocean: this is needed for finding scene light and refraction texture
									// it should not be child of this GO, because its scale x and z is multiplied by some factor
	
	public float _UvScrollSpeed;
	
	Ocean _ComplexOcean;

    public Vector3 PositionOffset { get; set; }

    public Light LightSource 
	{
		get
		{
			// Looks up the sun lazily and keeps retrying on each read until a view manager with a
			// sun exists, so Update simply skips lighting until then.
			if (_LightSource == null && CoolViewManager.Instance != null && CoolViewManager.Instance.Sun != null)
			{
				_LightSource = CoolViewManager.Instance.Sun.light;
			}
				
			return _LightSource;
		}
	}

	
	public float Scale = 32;
	public float MaxHeightM = 10000;
	public float MaxOceanSize = 500f;
	public float MinOceanSize = 9;
	
	// Use this for initialization
	void Start () 
	{
		// OceanAdvanced must be assigned and carry an Ocean component, because Update reads
		// specularPower from it whenever a light source is found.
		_ComplexOcean = OceanAdvanced.GetComponent<Ocean>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!ObjectToFollow) return;

		// MaxHeightM = 10000 meters, Scale = 32. Ocean scale xz = 9 ( quad 10x10 meters )
		float newOceanSize = (ObjectToFollow.transform.position.y * Scale / MaxHeightM) * MaxOceanSize + MinOceanSize;
		
		// With the defaults, an object at y = 10000 gives 10000 * 32 / 10000 = 32, times 500 is
		// 16000, plus 9 is 16009; at y = 0 the size is just MinOceanSize, 9.
		renderer.material.SetVector("_Size", new Vector4(newOceanSize, 1, newOceanSize, 1));
		
		// Height is pinned to sea level (y = 0) and only x and z follow the object, so the surface
		// tracks it horizontally; PositionOffset is added after that.
		transform.position = new Vector3(ObjectToFollow.transform.position.x, 0, ObjectToFollow.transform.position.z) + PositionOffset;

        if (LightSource != null) {
            renderer.material.SetFloat("_SpecularPower", _ComplexOcean.specularPower);
            // The sun's forward vector is converted into OceanAdvanced's space before being handed
            // to the shader as SunDir.
            renderer.material.SetVector("SunDir", (Vector4)OceanAdvanced.TransformDirection(LightSource.transform.forward));
        }
		
		// The renderer is switched only when its state differs from the underwater flag, so
		// nothing is reassigned on frames where it already matches.
		if (CoolViewManager.Instance.UnderWater && renderer.enabled)
		{
			renderer.enabled = false;
		}
		else if (!CoolViewManager.Instance.UnderWater && !renderer.enabled)
		{
			renderer.enabled = true;
		}
	}
   }
