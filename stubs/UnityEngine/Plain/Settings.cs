// Stand-ins for the engine's rendering settings (UnityEngine): QualitySettings, RenderSettings and
// SystemInfo keep what is set and change nothing, as nothing is rendered.

namespace UnityEngine
{
	public enum AnisotropicFiltering
	{
		Disable, Enable, ForceEnable
	}

	public sealed class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
		public static int antiAliasing;
		public static int masterTextureLimit;
		public static int pixelLightCount = 2;
		public static int vSyncCount = 1;

		public static void SetQualityLevel(int index)
		{
		}
	}

	public sealed class RenderSettings
	{
		public static Color fogColor = Color.gray;
	}

	public sealed class SystemInfo
	{
		public static bool supportsShadows { get { return true; } }
	}
}
