// Stand-in for the engine's Screen (UnityEngine): one fixed screen size.

namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}
}
