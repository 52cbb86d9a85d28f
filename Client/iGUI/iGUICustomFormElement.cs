/*
 * Splits the element rect into a label area on the left and a field area on the right. refreshRect
 * computes both rects from labelWidth, and the position updates shift them by animation offsets.
 * beforeDraw draws the label first, and the subclass then draws its field into fieldRect.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUICustomFormElement: iGUICustomElement
	{
		private bool hasLabel = false;
		
		public GUIStyle labelStyle;
		/// <summary>
		/// Values up to 1 are a fraction of the element width and larger values are pixels; 0 or
		/// less removes the label.
		/// </summary>
		public float labelWidth = 0.4f;
	
		[HideInInspector]
		public Rect labelRect, fieldRect;
		public iGUICustomFormElement()
		{
		}
		
		public override void onCreate()
		{
			base.onCreate ();
			labelStyle = iGUIRoot.getCopyStyle("label");
		}
		
		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect();
		}

		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			updatePositionDiff(animPositionDiff);
		}

		public override void updatePositionDiff (Vector2 animPositionDiff)
		{
			base.updatePositionDiff (animPositionDiff);
			
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			
			fieldRect.x += animPositionDiff.x;
			fieldRect.y += animPositionDiff.y;
		}
		
		public override void refreshRect()
		{
			base.refreshRect();
			
			if (labelWidth > 0)
			{
				hasLabel = true;

				labelRect = this.rect;
				fieldRect = this.rect;
				
				// With a 200 px rect, 0.4 gives an 80 px label and a 120 px field starting 80 px
				// to the right, while 150 stays 150 px.
				float width = labelWidth;
				if (labelWidth <= 1)
				{
					width = this.rect.width * labelWidth;
				}
				
				int total = Mathf.RoundToInt(width);
				labelRect.width = total;
				fieldRect.width -= total;
				fieldRect.x += total;
				
				// also decreasing y-pos of label for vertical alignment
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f ;
				labelRect.height = iGUIRoot.labelHeight;
			}
			else
			{
				hasLabel = false;
				fieldRect = this.rect;
			}
		}

		protected override void beforeDraw()
		{
			base.beforeDraw();
	
			if (hasLabel)
			{
				GUI.Label(labelRect, label, labelStyle);
			}
		}
	}
}
