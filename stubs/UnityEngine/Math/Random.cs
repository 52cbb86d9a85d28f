// Stand-in for the engine's Random (UnityEngine): pseudo-random numbers.

namespace UnityEngine
{
	public sealed class Random
	{
		private static System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}
