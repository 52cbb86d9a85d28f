// Stand-in for the engine's Application (UnityEngine): a playing standalone player on Linux.

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer
	}

	public sealed class Application
	{
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}
}
