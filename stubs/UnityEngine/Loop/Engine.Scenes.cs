// Stand-in for the engine's scenes and packed assets (UnityEngine). There are no scene or asset
// files here: the client registers in code a builder for each scene (RegisterScene; the order of
// registration gives the build index, so "Start" comes first) and a factory for each asset that
// Resources.Load gives by path (RegisterAsset; a GameObject it makes is a prefab: kept out of the
// scene, inactive, made once and instantiated by the caller).
// A load runs at the end of the frame it was asked in, an async one at the end of the next frame.
// Unless additive it first destroys every object that DontDestroyOnLoad does not keep; then the
// builder runs and, unless additive, every running script gets OnLevelWasLoaded(build index),
// the new scene's included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		private sealed class SceneLoad
		{
			public string name;
			public bool additive;
			public int frame;
			public AsyncOperation operation;
		}

		private static List<string> sceneNames = new List<string>();
		private static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		private static List<SceneLoad> sceneLoads = new List<SceneLoad>();
		private static Dictionary<string, Func<Object>> assetFactories = new Dictionary<string, Func<Object>>();
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static int s_BuildingAsset;
		// The build index of the scene loaded last; the objects made from then on are in it.
		internal static int s_SceneIndex = -1;

		/// <summary>Registers the code that builds the scene of that name.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			if (!sceneBuilders.ContainsKey(name))
			{
				sceneNames.Add(name);
			}
			sceneBuilders[name] = builder;
		}

		/// <summary>Registers the code that makes the asset Resources.Load gives for that path.</summary>
		public static void RegisterAsset(string path, Func<Object> factory)
		{
			assetFactories[path] = factory;
			assets.Remove(path);
		}

		internal static AsyncOperation LoadScene(string name, bool additive, bool async)
		{
			if (!sceneBuilders.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			SceneLoad load = new SceneLoad();
			load.name = name;
			load.additive = additive;
			load.frame = Time.frameCount + (async ? 1 : 0);
			load.operation = new AsyncOperation();
			sceneLoads.Add(load);
			return load.operation;
		}

		private static void RunSceneLoads()
		{
			foreach (SceneLoad load in sceneLoads.ToArray())
			{
				if (load.frame > Time.frameCount)
				{
					continue;
				}
				sceneLoads.Remove(load);
				if (!load.additive)
				{
					foreach (GameObject go in gameObjects.ToArray())
					{
						if (go.transform.parent == null && !go.m_DontDestroy)
						{
							DestroyNow(go);
						}
					}
				}
				s_SceneIndex = sceneNames.IndexOf(load.name);
				try
				{
					sceneBuilders[load.name]();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
				}
				load.operation.m_Done = true;
				if (!load.additive)
				{
					SendLevelWasLoaded(sceneNames.IndexOf(load.name));
				}
			}
		}

		private static void SendLevelWasLoaded(int level)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Awoken || !mb.m_Enabled || !mb.gameObject.activeInHierarchy)
				{
					continue;
				}
				MethodInfo method = null;
				for (Type t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod("OnLevelWasLoaded", Declared, null, new Type[] { typeof(int) }, null);
				}
				if (method != null)
				{
					Call(mb, method, new object[] { level });
				}
			}
		}

		internal static Object LoadAsset(string path, Type type)
		{
			Object asset;
			Func<Object> factory;
			if (!assets.TryGetValue(path, out asset) && assetFactories.TryGetValue(path, out factory))
			{
				s_BuildingAsset++;
				try
				{
					asset = factory();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
				}
				finally
				{
					s_BuildingAsset--;
				}
				assets[path] = asset;
			}
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		internal static Object NewAsset(Type type)
		{
			s_BuildingAsset++;
			try
			{
				return (Object)Activator.CreateInstance(type, true);
			}
			finally
			{
				s_BuildingAsset--;
			}
		}
	}
}
