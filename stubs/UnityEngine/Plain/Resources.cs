// Stand-in for the engine's Resources (UnityEngine): the game's assets are not here, so Load gives
// a blank placeholder of the asked type named after the path (the same one on every call).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Resources
	{
		private static Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
			string key = type.FullName + ":" + path;
			Object asset;
			if (!placeholders.TryGetValue(key, out asset))
			{
				asset = typeof(Component).IsAssignableFrom(type) ? null : (Object)Activator.CreateInstance(type);
				if (asset != null)
				{
					asset.name = path;
				}
				placeholders[key] = asset;
			}
			return asset;
		}
	}
}
