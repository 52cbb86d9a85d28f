// Stand-in for the engine's Camera (UnityEngine): a camera component that projects between the
// world, the viewport (0..1 over its rect) and the screen (pixels from the bottom left), in
// perspective or orthographic, looking along its transform's forward. main is the first enabled
// camera on an active object. It renders nothing.

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.gameObjects)
				{
					Camera camera = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		public float far
		{
			get { return farClipPlane; }
			set { farClipPlane = value; }
		}

		private Vector2 targetSize
		{
			get { return targetTexture != null ? new Vector2(targetTexture.width, targetTexture.height) : new Vector2(Screen.width, Screen.height); }
		}

		public Rect pixelRect
		{
			get
			{
				Vector2 size = targetSize;
				return new Rect(rect.x * size.x, rect.y * size.y, rect.width * size.x, rect.height * size.y);
			}
			set
			{
				Vector2 size = targetSize;
				rect = new Rect(value.x / size.x, value.y / size.y, value.width / size.x, value.height / size.y);
			}
		}

		public float aspect
		{
			get
			{
				Rect r = pixelRect;
				return r.height > 0f ? r.width / r.height : 1f;
			}
		}

		public void Render()
		{
		}

		// Half the view's height at the given distance in front of the camera.
		private float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = HalfHeight(local.z);
			if (half == 0f)
			{
				return new Vector3(0.5f, 0.5f, local.z);
			}
			return new Vector3(0.5f + local.x / (half * aspect) * 0.5f, 0.5f + local.y / half * 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float half = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x * 2f - 1f) * half * aspect, (position.y * 2f - 1f) * half, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(start, orthographic ? transform.forward : start - transform.position);
		}
	}
}
