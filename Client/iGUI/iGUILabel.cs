using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Shows a text and/or an image.
	/// </summary>
	public class iGUILabel : iGUIElement
	{
		public GUIStyle style;

		public float dynamicFontSize = 0;

		/// <summary>
		/// Makes the label as high as its text needs at its width.
		/// </summary>
		public bool autoCollapseHeight = false;

		public iGUILabel()
		{
		}

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle("label");
		}

		public override void refreshStyle()
		{
			if (style != null && style.fixedHeight > 0)
			{
				positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(dynamicFontSize);
		}

		public override void refreshRect()
		{
			base.refreshRect();
			setDynamicFontSize(dynamicFontSize);
			if (autoCollapseHeight)
			{
				rect.height = style.CalcHeight(label, rect.width);
				m_center = getRectCenter(rect);
			}
		}

		public void setDynamicFontSize(float fontSize)
		{
			dynamicFontSize = fontSize;
			if (root.dynamicFontResizing)
			{
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			}
			else if (iGUIRoot.isTouchDevice)
			{
				style.fontSize = 0;
			}
		}

		internal override void draw()
		{
			beforeDraw();
			GUI.Label(rect, label, style);
			base.draw();
		}
	}
}
