// Stand-in for the engine's GameObject (UnityEngine): a named node of the scene holding a Transform
// and other components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroy;
		internal int m_SceneIndex = Engine.s_SceneIndex;
		// An asset (a prefab built for Resources.Load) is not in the scene: it is never active and
		// its scripts do not run until it is instantiated.
		internal bool m_IsAsset;

		/// <summary>The layer (0..31) the physics ray casts and cameras select by.</summary>
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			m_IsAsset = Engine.s_BuildingAsset > 0;
			if (!m_IsAsset)
			{
				Engine.gameObjects.Add(this);
			}
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		/// <summary>The scene the object's root was made in; one that DontDestroyOnLoad keeps is in
		/// none (build index -1).</summary>
		public SceneManagement.Scene scene
		{
			get
			{
				GameObject root = transform.root.gameObject;
				return new SceneManagement.Scene(root.m_DontDestroy ? -1 : root.m_SceneIndex);
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return m_ActiveSelf && !m_Destroyed && !m_IsAsset && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			Engine.ActivationChanged(this, was);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform child in transform.m_Children.ToArray())
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType) || componentType == typeof(Transform))
			{
				Debug.LogError("AddComponent: " + componentType.Name + " cannot be added to " + name);
				return null;
			}
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null)
				{
					AddComponent(required.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour && !m_IsAsset)
			{
				Engine.behaviours.Add((MonoBehaviour)c);
			}
			if (activeInHierarchy)
			{
				Engine.Wake(c);
			}
			return c;
		}

		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type t in assembly.GetTypes())
				{
					if ((t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t))
					{
						return AddComponent(t);
					}
				}
			}
			Debug.LogError("AddComponent: no script class named " + className);
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_Components.FindAll(c => !c.m_Destroyed && c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> result = new List<T>();
			CollectInChildren(result, includeInactive);
			return result.ToArray();
		}

		private void CollectInChildren<T>(List<T> result, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			result.AddRange(GetComponents<T>());
			foreach (Transform child in transform.m_Children.ToArray())
			{
				child.gameObject.CollectInChildren(result, includeInactive);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in Array.ConvertAll(GetComponentsInChildren<Transform>(), t => t.gameObject))
			{
				received |= Engine.SendToObject(go, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Engine.gameObjects)
			{
				if (go.name == path[0] && go.activeInHierarchy && (path.Length == 1 || go.transform.parent == null))
				{
					if (path.Length == 1)
					{
						return go;
					}
					Transform found = go.transform.Find(path[1]);
					if (found != null && found.gameObject.activeInHierarchy)
					{
						return found.gameObject;
					}
				}
			}
			return null;
		}
	}
}
