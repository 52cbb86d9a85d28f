// Stand-in for the engine's Screen (UnityEngine): one fixed screen size, the only resolution on
// offer; SetResolution keeps the asked window mode but not another size.

namespace UnityEngine
{
	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;
	}

	public sealed class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static bool fullScreen;
		public static bool showCursor = true;

		public static Resolution currentResolution
		{
			get
			{
				Resolution r = new Resolution();
				r.width = width;
				r.height = height;
				r.refreshRate = 60;
				return r;
			}
		}

		public static Resolution[] resolutions { get { return new Resolution[] { currentResolution }; } }

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			fullScreen = fullscreen;
		}
	}
}
