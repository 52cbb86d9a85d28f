/*
 * Base for elements drawn by subclass code: draw runs beforeDraw, then the overridable customDraw
 * hook, then the base draw.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUICustomElement: iGUIElement
	{
		public iGUICustomElement()
		{
		}
		
		internal override void draw()
		{
			beforeDraw();
			customDraw();
			base.draw();
		}

		protected virtual void customDraw()
		{
		}

	}
}
