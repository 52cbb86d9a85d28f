// Stand-in for the engine's Physics (UnityEngine): the world's gravity.

namespace UnityEngine
{
	public sealed class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}
}
