/*
 * Applies a fixed scale to every target at once through setScale, without animation.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIScaleAction: iGUIAction
	{

		public Vector2 scale;
		
		public iGUIScaleAction()
		{
		}
	
		public override void act (iGUIElement caller)
		{
			foreach (var target in targets)
			{
				target.setScale(scale);
			}
		}
	}
}
