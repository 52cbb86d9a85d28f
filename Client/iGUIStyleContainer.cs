/*
 * A container that pushes one style, a font size, its background colour and its own label image
 * onto its children, optionally down the whole tree. The style is reapplied whenever the items are
 * initialised or the container's style refreshes, and the font size whenever its rect refreshes.
 * Both reach the children only while overrideItemsStyle is set.
 */
using System;
using UnityEngine;
using iGUI;

public class iGUIStyleContainer : iGUICustomContainer
{
	public GUIStyle itemsStyle = null;

	public bool overrideItemsStyle = false;
	public bool overrideItemStyleRecursive = false;
	public float dynamicFontSize = 0.0f;

	public override void refreshRect()
	{
		// Unity's overloaded == treats a destroyed object as null, so a refresh on a destroyed
		// container stops here.
		if( this == null )
		{
			return;
		}
		base.refreshRect();
		// Reapplies the stored size so the children pick it up after each layout.
		setDynamicFontSize( dynamicFontSize );
	}

	public override void refreshStyle()
	{
		base.refreshStyle();
		refreshItemsStyle();
	}

	protected internal override void initItems()
	{
		base.initItems();
		refreshItemsStyle();
	}

	void refreshItemsStyle()
	{
		if( overrideItemsStyle )
		{
			for( int i = 0; i < itemCount; i++ )
			{
				setItemStyle( items[i] );
			}
		}
	}

	public void setDynamicFontSize( float fontSize )
	{
		dynamicFontSize = fontSize;
		if( overrideItemsStyle )
		{
			for( int i = 0; i < itemCount; i++ )
			{
				setItemDynamicFontSize( items[i] );
			}
		}
	}

	void setItemStyle( iGUIElement item )
	{
		if( item is iGUIButton )
		{
			iGUIButton button = (item as iGUIButton);
			// Each child gets its own copy of itemsStyle, so changing one child's style leaves the
			// others untouched.
			button.style = new GUIStyle(itemsStyle);
			button.refreshStyle();
			button.setDynamicFontSize( dynamicFontSize );
			// The container's label image, if it has one, replaces the child's image.
			if( this.label.image != null )
			{
				button.label.image = this.label.image;
			}
		}
		else if( item is iGUILabel )
		{
			iGUILabel labelItem = (item as iGUILabel);
			labelItem.style = new GUIStyle(itemsStyle);
			labelItem.refreshStyle();
			labelItem.setDynamicFontSize( dynamicFontSize );
			if( this.label.image != null )
			{
				labelItem.label.image = this.label.image;
			}
		}
		else if( item is iGUIToggleButton )
		{
			iGUIToggleButton btn = (item as iGUIToggleButton);
			btn.style = new GUIStyle(itemsStyle);
			btn.refreshStyle();
			btn.setDynamicFontSize( dynamicFontSize );
			if( this.label.image != null )
			{
				btn.label.image = this.label.image;
			}
		}
		else if( item is iGUIPanel )
		{
			// Panels take the style and font size but not the image.
			iGUIPanel panel = (item as iGUIPanel);
			panel.style = new GUIStyle(itemsStyle);
			panel.refreshStyle();
			panel.setDynamicFontSize( dynamicFontSize );
		}

		if( overrideItemStyleRecursive )
		{
			for( int j = 0; j < item.itemCount; j++ )
			{
				setItemStyle( item.items[j] );
			}
		}

		// The background colour is copied to every child, whatever its type.
		item.backgroundColor = backgroundColor;
	}

	void setItemDynamicFontSize( iGUIElement item )
	{
		// Unlike setItemStyle, this leaves panels and other types unchanged, though their children
		// are still visited when recursive.
		if( item is iGUIButton )
		{
			iGUIButton button = (item as iGUIButton);
			button.setDynamicFontSize( dynamicFontSize );
		}
		else if( item is iGUILabel )
		{
			iGUILabel labelItem = (item as iGUILabel);
			labelItem.setDynamicFontSize( dynamicFontSize );
		}
		else if( item is iGUIToggleButton )
		{
			iGUIToggleButton btn = (item as iGUIToggleButton);
			btn.setDynamicFontSize( dynamicFontSize );
		}

		if( overrideItemStyleRecursive )
		{
			for( int j = 0; j < item.itemCount; j++ )
			{
				setItemDynamicFontSize( item.items[j] );
			}
		}
	}

	public void setItemsStyle( String styleName )
	{
		// A copy of the named style is stored and pushed to the children at once.
		itemsStyle = getCopyStyle( styleName );
		refreshItemsStyle();
	}
}
