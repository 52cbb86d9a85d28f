// Stand-in for the engine's script runtime (UnityScript.Lang): helpers the UnityScript compiler
// emits in translated scripts.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a)
		{
			return a.Length;
		}
	}
}
