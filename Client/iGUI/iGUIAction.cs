/*
 * Base class for actions that an element triggers. startActRoutine waits `delay` seconds and then
 * calls act while playing, or calls act at once outside play mode. init and refresh store the
 * calling element.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{
	[RequireComponent(typeof(iGUIElement))]
	public abstract class iGUIAction : MonoBehaviour
	{
		public iGUIElement[] targets = new iGUIElement[0];

		public float delay;

		[HideInInspector]
		public iGUIElement caller;

		public virtual void init(iGUIElement caller)
		{
			this.caller = caller;
		}

		private IEnumerator actRoutine(iGUIElement caller)
		{
			// The wait uses unscaled real time, so Time.timeScale does not stretch or pause it.
			float timer = Time.realtimeSinceStartup + this.delay;
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			this.act(caller);
			yield break;
		}

		public void startActRoutine(iGUIElement caller)
		{
			if (Application.isPlaying)
			{
				if (base.gameObject.active)
				{
					base.StartCoroutine(this.actRoutine(caller));
				}
			}
			else
			{
				this.act(caller);
			}
		}

		public void refresh(iGUIElement caller)
		{
			this.init(caller);
		}

		public abstract void act(iGUIElement caller);
	}
}
