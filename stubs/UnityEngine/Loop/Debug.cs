// Stand-in for the engine's Debug (UnityEngine): log lines go to standard output.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("Error: " + exception);
		}
	}
}
