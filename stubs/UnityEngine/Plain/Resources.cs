// Stand-in for the engine's Resources (UnityEngine): Load gives the asset the client registered
// under that path (Engine.RegisterAsset), else, as the game's own assets are not here, a blank
// placeholder of the asked type named after the path (the same one on every call).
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
			Object asset = Engine.LoadAsset(path, systemTypeInstance);
			if (asset != null)
			{
				return asset;
			}
			Type type = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
			string key = type.FullName + ":" + path;
			if (!placeholders.TryGetValue(key, out asset))
			{
				asset = typeof(Component).IsAssignableFrom(type) ? null : Engine.NewAsset(type);
				if (asset != null)
				{
					asset.name = path;
				}
				placeholders[key] = asset;
			}
			return asset;
		}

		/// <summary>Nothing is held that is not in use; the operation is done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			operation.m_Done = true;
			return operation;
		}
	}
}
