/*
 * Lays out its child elements in a grid of equal cells, filling rows from left to right and
 * wrapping after as many cells as fit the width. It can also give every button, label or toggle
 * its own copy of one shared style and font size. Adding or removing a child rebuilds the whole
 * layout through refreshRect, which fetches the children again, places them in initItems and
 * reapplies the font size. Drawing puts an optional background texture under each child, then
 * draws the children, then an optional overlay on top.
 */
using System;
using System.Linq;
using UnityEngine;

using iGUI;

public class iGUIGridContainer : iGUICustomElement
{
    public Vector2 itemsSize = new Vector2(.1f, .1f);

    public RectOffset itemsMargin = new RectOffset();
    public RectOffset padding = new RectOffset();

    public Color overlayColor = Color.white;

    public bool overrideItemsStyle;
    public float dynamicFontSize;
    public GUIStyle itemsStyle;

    private Vector2 actualItemsSize = new Vector2();

    public Texture ElementBackgroundTex;

    public bool showOverlay;
    public Texture overlayTex;
    public Rect overlayRect;

    ////////////////////////////////////////////////////////////////////////////
    private T _addElement<T>() where T : iGUIElement
    {
        // Each new element gets its own GameObject under this container. The name is the child
        // count after parenting plus the type name without "iGUI" and dots, so a third child
        // iGUIButton is named "3-Button".
        T e = new GameObject().AddComponent<T>();
        e.onCreate();
        e.transform.parent = transform;
        e.name = transform.GetChildCount().ToString() + "-" + e.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
        return e;
    }

    public T addElement<T>()
        where T : iGUIElement
    {
        T element = _addElement<T>();

        refreshRect();

        return element;
    }

    public T addElement<T>(int order)
        where T: iGUIElement
    {
        T element = _addElement<T>();
        // The ordered overload puts the caller's number in place of the child count.
        element.name = order.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
        refreshRect();

        return element;
    }

    public bool removeElement(iGUIElement element)
    {
        bool exist = items.Any(element2 => element2 == element);
        if (exist)
        {
            // DestroyImmediate makes sure the child is already gone when refreshRect fetches the
            // items again; elements not in items are left alone and false is returned.
            DestroyImmediate(element.gameObject);
            refreshRect();
            return true;
        }
        return false;
    }

    ////////////////////////////////////////////////////////////////////////////
    public override void refreshRect()
    {
        // The order matters: the font size is set from the cell height that initItems computes.
        rect = generateRect(containerRect, positionAndSize);

        fetchItems();
        initItems();
        afterInit();

        setDynamicFontSize(dynamicFontSize);        
    }

    ////////////////////////////////////////////////////////////////////////////
    public override void refreshStyle()
    {
        base.refreshStyle();
        refreshItemsStyle();
    }

    ////////////////////////////////////////////////////////////////////////////
    protected internal override void initItems()
    {
        base.initItems();

        // Values below 2 are fractions of this element's rect and larger ones are pixels; a 400 x
        // 300 rect with (.25, .1) gives 100 x 30 cells after flooring, which is 4 per row with no
        // padding.
        actualItemsSize = itemsSize;
        if (itemsSize.x < 2) actualItemsSize.x *= rect.width;
        if (itemsSize.y < 2) actualItemsSize.y *= rect.height;

        actualItemsSize.x = Mathf.Floor(actualItemsSize.x);
        actualItemsSize.y = Mathf.Floor(actualItemsSize.y);

        int itemsPerRow = Mathf.Max(1, (int)((rect.width - (padding.left + padding.right)) / actualItemsSize.x));
        
        Rect re = new Rect(rect);
        re.x += padding.left;
        re.y += padding.top;

        // The top margin is added once for the first row; each wrap later adds both the top and
        // bottom margins.
        re.y += itemsMargin.top;

        re.width = actualItemsSize.x;
        re.width -= itemsMargin.left + itemsMargin.right;

        re.height = actualItemsSize.y;
        re.height -= itemsMargin.top + itemsMargin.bottom;

        // Variables are injected only while playing, not in the editor.
        if (Application.isPlaying)
        {
            base.injectVariables();
        }

        for (int i = 0; i < itemCount; i++)
        {
            if (items[i] != null)
            {
                // Each cell moves x by the left margin before placing the child. After every
                // itemsPerRow-th child, x returns to the left padding and y moves below that child
                // plus both vertical margins; otherwise x moves past the child plus the right
                // margin.
                re.x += itemsMargin.left;

                items[i].positionAndSize = new Rect(0, 0, re.width, re.height);
                items[i].init(this, re);

                if ((i + 1) % itemsPerRow == 0)
                {
                    re.x = rect.x + padding.left;
                    re.y = items[i].rect.yMax + itemsMargin.top + itemsMargin.bottom;
                }
                else
                {
                    re.x = items[i].rect.xMax + itemsMargin.right;
                }
                overrideItemStyle(items[i]);
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////
    public override void onCreate()
    {
        base.onCreate();
        // A grid created with position and size all at 0.5 is widened to full width and height,
        // with its position kept.
        if (Mathf.Approximately(positionAndSize.x, .5f) && Mathf.Approximately(positionAndSize.y, .5f) && Mathf.Approximately(positionAndSize.width, .5f) && Mathf.Approximately(positionAndSize.height, .5f))
        {
            positionAndSize.width = 1;
            positionAndSize.height = 1;
        }
        itemsStyle = iGUIElement.getCopyStyle("gridItem", "button");
    }
    
    ////////////////////////////////////////////////////////////////////////////
    public override int positionToChildOrder(Vector2 position)
    {
        // Returns the index of the first child whose absolute rect holds the point, or -1 when the
        // point is outside the grid or over no child.
        Rect absoluteRect = this.getAbsoluteRect();
        int ret = -1;
        if (absoluteRect.Contains(position))
        {
            for (int i = 0; i < itemCount; i++)
            {
                if (items[i] != null)
                {
                    Rect absoluteItemRect = items[i].getAbsoluteRect();
                    if (absoluteItemRect.Contains(position))
                    {
                        return i;
                    }
                }
            }
        }
        return ret;
    }

    ////////////////////////////////////////////////////////////////////////////
    public void removeAll()
    {
        foreach (var item in items)
        {
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }
        refreshRect();
    }

    ////////////////////////////////////////////////////////////////////////////
    protected override void customDraw()
    {
        // The background is drawn before the items, so it sits under each child.
        if (ElementBackgroundTex != null)
        {
            foreach (var item in items)
            {
                GUI.DrawTexture(item.rect, ElementBackgroundTex);
            }
        }
        drawItems();
    }
    
    public void setDynamicFontSize (float fontSize)
    {
        // The size is stored so that refreshRect can reapply it after the cells change. With
        // dynamic resizing, a cell height of 30 and 0.3 gives 9; on touch devices without it, 0
        // means the font's default size.
        dynamicFontSize = fontSize;
        if (iGUIRoot.instance.dynamicFontResizing)
        {
            itemsStyle.fontSize = Mathf.RoundToInt(actualItemsSize.y*fontSize);
        }
        else if (iGUIRoot.isTouchDevice)
        {
            itemsStyle.fontSize = 0;
        }
    }
    public void setItemsStyle (string styleName)
    {
        this.setItemsStyle(iGUIElement.getCopyStyle (styleName));
    }
    public void setItemsStyle (GUIStyle style)
    {
        itemsStyle = style;
        refreshItemsStyle ();
    }

    protected override void afterDraw()
    {
        base.afterDraw();
        drawOverlay();
    }

    protected virtual void drawOverlay()
    {
        if (showOverlay && overlayTex != null)
        {
            // The overlay is drawn from afterDraw, so it lies over everything; GUI.color is
            // restored so the tint reaches only the overlay.
            var currentColor = GUI.color;
            GUI.color = overlayColor;
            GUI.DrawTexture(overlayRect, overlayTex);
            GUI.color = currentColor;
        }
    }

    /// <summary>
    /// Each handled child gets its own copy of itemsStyle, so changes to one child reach neither
    /// the others nor the shared style; other element types are left unchanged.
    /// </summary>
    protected virtual void overrideItemStyle(iGUIElement item)
    {
        if (overrideItemsStyle)
        {
            if (item is iGUIButton)
            {
                iGUIButton button = item as iGUIButton;
                button.style = new GUIStyle(itemsStyle);
                button.refreshStyle();
                button.setDynamicFontSize(dynamicFontSize);
            }
            else if (item is iGUILabel)
            {
                iGUILabel label = item as iGUILabel;
                label.style = new GUIStyle(itemsStyle);
                label.refreshStyle();
                label.setDynamicFontSize(dynamicFontSize);
            }
            else if (item is iGUIToggleButton)
            {
                iGUIToggleButton toggle = item as iGUIToggleButton;
                toggle.style = new GUIStyle(itemsStyle);
                toggle.refreshStyle();
                toggle.setDynamicFontSize(dynamicFontSize);
            }
        }
    }

    private void refreshItemsStyle()
    {
        // Called from refreshStyle and setItemsStyle, it reapplies the shared style to every child
        // while overriding is on.
        if (overrideItemsStyle)
        {
            for (int i = 0; i < itemCount; i++)
            {
                if (items[i] != null)
                {
                    overrideItemStyle(items[i]);
                }
            }
        }
    }
}
