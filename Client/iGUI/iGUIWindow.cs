using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A panel shown as a window: a box with its label as title, its items below the title bar.
	/// </summary>
	public class iGUIWindow : iGUIContainer
	{
		public GUIStyle style;

		private bool willBringToFront = false;

		public iGUIWindow()
		{
		}

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle("window");
			padding = new RectOffset(style.padding.left, style.padding.right, style.border.top, style.padding.bottom);
		}

		/// <summary>
		/// Brings the window in front of its siblings at the next update, after the current drawing.
		/// </summary>
		public void bringToFrontLate()
		{
			willBringToFront = true;
		}

		private void Update()
		{
			if (willBringToFront && container != null)
			{
				willBringToFront = false;
				int topLayer = layer;
				foreach (iGUIElement item in container.items)
				{
					topLayer = Mathf.Max(topLayer, item.layer + (item != this ? 1 : 0));
				}
				setLayer(topLayer);
			}
		}

		internal override void draw()
		{
			beforeDraw();
			GUI.Box(rect, label, style);
			base.draw();
		}
	}
}
