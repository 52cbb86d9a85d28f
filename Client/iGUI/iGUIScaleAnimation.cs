/*
 * Tweens each target's scale with iTween.ValueTo, calling setScale on each update; with toggle
 * set, from and to swap after every run.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{
	public class iGUIScaleAnimation: iGUITweenActionBase
	{

		public bool toggle = false;
		public Vector2 from = Vector2.zero;
		public Vector2 to = Vector2.one;
		public iGUIScaleAnimation()
		{
		}

		public override void act (iGUIElement target, Hashtable ht)
		{
			ht.Add("from" , from);
			ht.Add("to" , to);
			ht.Add("onUpdate" , "setScale");

			iTween.ValueTo(target.gameObject, ht);
			if (toggle)
			{
				var temp = from;
				from = to;
				to = temp;
			}
		}

	}
}
