// Stand-in for the engine's Gizmos (UnityEngine): editor-only drawing, which shows nothing here.

namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
