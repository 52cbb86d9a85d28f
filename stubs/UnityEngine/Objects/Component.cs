// Stand-in for the engine's Component (UnityEngine): something attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_GameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			m_GameObject.SendMessage(methodName, value, options);
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}

		public void BroadcastMessage(string methodName)
		{
			m_GameObject.BroadcastMessage(methodName);
		}
	}
}
