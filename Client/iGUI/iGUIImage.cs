using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Shows an image, scaled by its scale mode; a press and release on it fires the Click event.
	/// </summary>
	public class iGUIImage : iGUIElement
	{
		public Texture image;

		public iGUIImageScaleMode scaleMode = iGUIImageScaleMode.ScaleAndFit;

		public iGUIAction[] onClick = new iGUIAction[0];

		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback clickCallback = null;

		private static int imageHash = "iGUIImage".GetHashCode();

		public iGUIImage()
		{
		}

		public override List<string> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("Click");
			return eventNames;
		}

		protected override void afterInit()
		{
			initActions(onClick);
		}

		internal override void draw()
		{
			beforeDraw();
			int id = GUIUtility.GetControlID(imageHash, FocusType.Native);
			// Only an image something listens to takes clicks from the elements drawn over it.
			bool isClickable = clickCallback != null || onClick.Length > 0 || methods.ContainsKey("Click") || routineMethods.ContainsKey("Click");
			switch (isClickable || e.type == EventType.Repaint ? e.GetTypeForControl(id) : EventType.Ignore)
			{
				case EventType.MouseDown:
					if (rect.Contains(e.mousePosition))
					{
						GUIUtility.hotControl = id;
					}
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id)
					{
						GUIUtility.hotControl = 0;
						if (rect.Contains(e.mousePosition))
						{
							executeEvent("Click");
							if (clickCallback != null)
							{
								clickCallback(this);
							}
							executeActions(onClick);
						}
					}
					break;
				case EventType.Repaint:
					if (image != null)
					{
						GUI.DrawTexture(rect, image, scaleMode == iGUIImageScaleMode.StretchToFill ? ScaleMode.StretchToFill :
							(scaleMode == iGUIImageScaleMode.ScaleAndCrop ? ScaleMode.ScaleAndCrop : ScaleMode.ScaleToFit));
					}
					break;
			}
			base.draw();
		}
	}
}
