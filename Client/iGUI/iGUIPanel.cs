/*
 * Container drawn as a GUI.Box in a skin style chosen by its panel type. onCreate sets the style
 * and derives the padding from its top border. refreshStyle rebuilds both only when type differs
 * from the serialized lastType, so setType changes the look once. The font size can follow the
 * rect height through setDynamicFontSize, which refreshRect reapplies.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIPanel : iGUIContainer
	{
		/// <summary>
		/// Type the current style was built for; Awake syncs it so refreshStyle skips an unchanged
		/// type.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private iGUIPanelType lastType;
		
		public GUIStyle style;
		public iGUIPanelType type = iGUIPanelType.GlassPanelBlack;
		
		public float dynamicFontSize = 0;

		public iGUIPanel()
		{
		}
		
		private void Awake()
		{
			lastType = type;
		}
		
		public override void onCreate()
		{
			base.onCreate ();
			style = iGUIRoot.getCopyStyle(type.ToString(), "window");

			// A fifth of the top border goes on three sides and the full top border on top: a 40
			// px top border gives 8, 8, 40, 8.
			int paddingSize = Mathf.RoundToInt(style.border.top / 5f);
			padding = new RectOffset(paddingSize, paddingSize, style.border.top, paddingSize);
		}
		
		public override void refreshStyle ()
		{
			if (lastType != type)
			{
				style = iGUIRoot.getCopyStyle(type.ToString(), "window");
				lastType = type;

				if (type == iGUIPanelType.Box)
				{
					label.text = "";
					// Box panels get one of two fixed paddings, chosen by whether the style's
					// bottom border is 44 px.
					if (style.border.bottom == 44)
					{
						padding.left = 29;
						padding.right = 29;
						padding.top = 21;
						padding.bottom = 37;
					}
					else
					{
						padding.left = 13;
						padding.right = 13;
						padding.top = 9;
						padding.bottom = 17;
					}
				}
				else
				{
					int paddingSize = Mathf.RoundToInt(style.border.top / 5f);
					padding = new RectOffset(paddingSize, paddingSize, style.border.top, paddingSize);
				}
				setDynamicFontSize(dynamicFontSize);
			}
		}

		public override void refreshRect ()
		{
			base.refreshRect ();
			
			setDynamicFontSize(dynamicFontSize);
		}

		public void setType(iGUIPanelType type)
		{
			this.type = type;
			refreshStyle();
		}
		
		internal override void draw()
		{
			beforeDraw();
			GUI.Box(rect, label, style);
			base.draw();
		}

		public void setDynamicFontSize(float fontSize)
		{
			dynamicFontSize = fontSize; 
			if (root.dynamicFontResizing)
			{
				// Size is a fraction of the rect height: 0.05 on a 400 px panel gives 20.
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			}
			else if (iGUIRoot.isTouchDevice)
			{
				// A fontSize of 0 makes the style use the font's default size.
				style.fontSize = 0;
			}			
		}
	}
}
