/*
 * Clears each target's enable-running flag, so a later disable completion can switch it off.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIEnableCompletedAction: iGUIAction
	{
		public iGUIEnableCompletedAction()
		{
		}

		public override void act (iGUIElement caller)
		{
			foreach (var target in targets)
			{
				target.isEnableAnimRunning = false;
			}
		}

	}
}
