// Stand-in for the engine's Camera (UnityEngine): a camera component; main is the first enabled
// camera on an active object. It renders nothing.

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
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
	}
}
