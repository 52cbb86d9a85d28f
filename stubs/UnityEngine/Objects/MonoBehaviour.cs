// Stand-in for the engine's MonoBehaviour (UnityEngine): base of the scripts. The engine calls their
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy) by
// name, runs their coroutines and their delayed (Invoke) calls.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		internal int m_GuiDepth;
		internal int m_GuiSlot;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		/// <summary>Starts the coroutine method of that name with one argument; StopCoroutine can
		/// stop it by that name.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Engine.StartCoroutine(this, methodName, value);
		}

		/// <summary>
		/// Stops the coroutines started by that method name; those started from an IEnumerator go
		/// on, as in the engine.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.ForEach(co => co.done |= co.owner == this && co.methodName == methodName);
		}

		/// <summary>Stops the coroutine that StartCoroutine gave.</summary>
		public void StopCoroutine(Coroutine routine)
		{
			routine.done = true;
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.behaviour == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.behaviour == this && i.methodName == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(i => i.behaviour == this && i.methodName == methodName);
		}
	}
}
