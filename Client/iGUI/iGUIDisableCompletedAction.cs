/*
 * When a disable animation ends, switches each target off unless an enable animation is running,
 * and clears its disable flag.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIDisableCompletedAction: iGUIAction
	{
		public iGUIDisableCompletedAction()
		{
		}

		public override void act (iGUIElement caller)
		{
			foreach (var target in targets)
			{
				if (!target.isEnableAnimRunning)
				{
					target.enabled = false;
				}
				target.isDisableAnimRunning = false;
			}
		}

	}
}
