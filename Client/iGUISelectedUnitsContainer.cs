/*
 * A grid of selected units that can tint the overlay texture over highlighted or toggled-on items
 * only, and gives each unit button the same role overlay rectangle.
 */
using UnityEngine;
using iGUI;


public class iGUISelectedUnitsContainer : iGUIGridContainer2
{
	public bool ShowOverlayOnHighlighted = false;
	public Rect UnitRoleOverlayRect = new Rect( 0.82f, 0.83f, 2, 2 );

	protected override void drawOverlay()
	{
		if( ShowOverlayOnHighlighted )
		{
			if( overlayTex != null )
			{
				// GUI.color is global, so it is saved and restored around the tinted draws.
				Color col = GUI.color;
				GUI.color = overlayColor;
				foreach( var element in items )
				{
					if( element is iGUIButtonHighlight && ( element as iGUIButtonHighlight ).highlighted ||
					    element is iGUIToggleButton && ( element as iGUIToggleButton ).value )
					{
						GUI.DrawTexture( element.rect, overlayTex );
					}
				}
				GUI.color = col;
			}
		}
		else
		{
			base.drawOverlay ();
		}
	}

	protected override void overrideItemStyle( iGUIElement item )
	{
		base.overrideItemStyle( item );
		if( item is iGUIButtonUnit )
		{
			iGUIButtonUnit btn = ( item as iGUIButtonUnit );
			btn.RoleOverlayRect = UnitRoleOverlayRect;
		}
	}
}
