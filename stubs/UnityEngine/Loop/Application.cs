// Stand-in for the engine's Application (UnityEngine): a playing standalone player on Linux whose
// data folder is "Data" under the current directory. Scenes load as Engine.Scenes describes; Quit
// ends the host's frame loop (see Engine.QuitRequested); OpenURL only logs the address.
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer
	}

	public enum ThreadPriority
	{
		Low, BelowNormal, Normal, High
	}

	public sealed class Application
	{
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string dataPath { get { return Directory.GetCurrentDirectory().Replace('\\', '/') + "/Data"; } }
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;

		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name, false, false);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.LoadScene(levelName, false, true);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return Engine.LoadScene(levelName, true, true);
		}

		public static void Quit()
		{
			Engine.Quit();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}
}
