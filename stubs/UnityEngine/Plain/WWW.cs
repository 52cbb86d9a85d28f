// Stand-ins for the engine's WWW and asset bundles (UnityEngine): WWW takes local addresses only (a
// path or a file:// address) and is done at once. Bundles built by the engine cannot be read here
// and the game's own are not shipped: a local address gives a blank bundle, whose asset of a name
// is a blank placeholder of the asked type named so.
using System;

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
			request.asset = Engine.NewAsset(type);
			request.asset.name = name;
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
