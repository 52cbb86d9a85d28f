/*
 * A scroll view that sizes its visible area to its own rect and its scrollable content to the last
 * child's right and bottom edges, leaving room for scrollbars.
 */
using UnityEngine;
using iGUI;

public class iGUIScrollViewAutoSize : iGUIScrollView
{
	public bool autoSizeArea = true;

	public override void refreshRect()
	{
		base.refreshRect();
		if( autoSizeArea )
		{
			Rect r = generateRect( containerRect, positionAndSize );
			areaWidth = r.width;
			areaHeight = r.height;
			isAreaWidthRelative = false;
			isAreaHeightRelative = false;

			float contentWidth = r.width;
			float contentHeight = r.height;
			// Only the last item is measured, so the layout takes it to be the one furthest right
			// and down.
			if( itemCount > 0 )
			{
				contentWidth = items[ itemCount - 1 ].rect.xMax;
				contentHeight = items[ itemCount - 1 ].rect.yMax;
			}

			if( contentWidth < r.width )
			{
				contentWidth = r.width;
			}

			// Example: a 300 by 200 rect whose last item ends at 280 by 500 keeps a content width
			// of 300. It gets a vertical scrollbar that narrows both area and content by the bar's
			// width, and needs no horizontal bar because the narrowed width no longer exceeds 300.
			if( alwaysShowVerticalScrollbar || contentHeight > r.height )
			{
				float fwidth = iGUIRoot.instance.guiSkin.GetStyle( "verticalscrollbar" ).fixedWidth;
				areaWidth -= fwidth;
				contentWidth -= fwidth;
			}

			if( contentHeight < r.height )
			{
				contentHeight = r.height;
			}
			
			if( alwaysShowHorizontalScrollbar || contentWidth > r.width )
			{
				float fheight = iGUIRoot.instance.guiSkin.GetStyle( "horizontalscrollbar" ).fixedHeight;
				// One extra pixel is taken off the content height along with the bar's height, and
				// the area height is reduced by the same amount.
				contentHeight -= fheight + 1;
				areaHeight -= fheight + 1;
			}

			//refresh the area inside again.
			base.refreshRect();
			scrollArea.width = contentWidth;
			scrollArea.height = contentHeight;
		}
	}
}
