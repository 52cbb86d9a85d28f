using System.Collections;
using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Base of the animations: tweens a value of each target over time (see iTween.ValueTo) and runs
	/// the onComplete actions when the tween of the first target has finished.
	/// </summary>
	public abstract class iGUITweenActionBase : iGUIAction
	{
		/// <summary>
		/// Length of the animation in seconds.
		/// </summary>
		public float time = 1;

		public iTween.EaseType easeType = iTween.EaseType.linear;

		[HideInInspector]
		public iGUIAction[] onComplete = new iGUIAction[0];

		public override void act(iGUIElement caller)
		{
			for (int i = 0; i < targets.Length; i++)
			{
				Hashtable ht = new Hashtable();
				ht.Add("time", time);
				ht.Add("easetype", easeType);
				ht.Add("ignoretimescale", true);
				if (i == 0)
				{
					ht.Add("oncomplete", "tweenCompleted");
					ht.Add("oncompletetarget", gameObject);
					ht.Add("oncompleteparams", this);
				}
				act(targets[i], ht);
			}
		}

		/// <summary>
		/// Starts the tween on one target; ht holds the time, ease and completion settings.
		/// </summary>
		public abstract void act(iGUIElement target, Hashtable ht);

		private void tweenCompleted(iGUITweenActionBase action)
		{
			if (action != this)
			{
				return;
			}
			foreach (iGUIAction completeAction in onComplete)
			{
				if (completeAction != null)
				{
					completeAction.startActRoutine(caller);
				}
			}
		}
	}
}
