// Stand-in for the engine's Screen (UnityEngine): a desktop's few resolutions on offer, 1280x800 at
// first; SetResolution keeps the asked size and window mode, and width, height and currentResolution
// report that size.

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
		private static int s_Width = 1280;
		private static int s_Height = 800;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static bool fullScreen;
		public static bool showCursor = true;

		public static Resolution currentResolution
		{
			get { return NewResolution(width, height); }
		}

		public static Resolution[] resolutions
		{
			get { return new Resolution[] { NewResolution(1024, 768), NewResolution(1280, 720), NewResolution(1280, 800), NewResolution(1366, 768), NewResolution(1600, 900), NewResolution(1920, 1080) }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			s_Width = width;
			s_Height = height;
			fullScreen = fullscreen;
		}

		private static Resolution NewResolution(int width, int height)
		{
			Resolution r = new Resolution();
			r.width = width;
			r.height = height;
			r.refreshRate = 60;
			return r;
		}
	}
}
