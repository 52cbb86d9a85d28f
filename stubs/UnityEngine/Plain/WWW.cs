// Stand-ins for the engine's WWW and asset bundles (UnityEngine): WWW reads local files only (a
// path or a file:// address) and is done at once. Bundles built by the engine cannot be read here:
// a file that was read gives a bundle holding no asset; a failed read gives none, as in the engine.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class AssetBundleRequest : AsyncOperation
	{
		public Object asset;
	}

	public sealed class AssetBundle : Object
	{
		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest();
			request.m_Done = true;
			return request;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}

	public sealed class WWW
	{
		private AssetBundle m_AssetBundle;

		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url)
		{
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
			if (path.Contains("://"))
			{
				Debug.LogError("WWW: only local files can be read here: " + url);
			}
			else if (!File.Exists(path.Replace('\\', '/')))
			{
				Debug.LogError("WWW: couldn't open file " + path);
			}
			else
			{
				m_AssetBundle = new AssetBundle();
				m_AssetBundle.name = path;
			}
		}

		public bool isDone { get { return true; } }

		public AssetBundle assetBundle { get { return m_AssetBundle; } }
	}
}
