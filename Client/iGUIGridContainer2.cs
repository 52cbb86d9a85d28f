/*
 * Lays out child elements as a grid of equal cells. refreshRect regenerates the grid's own rect,
 * reloads the child list, sizes and positions each child cell by cell, applies the shared item
 * style and font size, and can then grow the grid to fit. actualItemsSize is set during layout and
 * later read by the font sizing, the placeholder backgrounds and the autosize step, so layout must
 * run before them. While drawing, empty cells can be filled with a background texture, and an
 * optional tinted overlay is drawn after the items.
 */
using System.Linq;
using UnityEngine;
using iGUI;

public class iGUIGridContainer2 : iGUICustomElement
{
    /// <summary>
    /// Columns in x and rows in y; both divide the grid rect into cells.
    /// </summary>
    public Vector2 itemsCount = new Vector2(4, 4);
    public RectOffset itemsMargin = new RectOffset();

    public RectOffset padding = new RectOffset();

    /// <summary>
    /// When false, empty-cell backgrounds only fill out the first row; when true, they fill every
    /// row.
    /// </summary>
    public bool FillElementBackgroundInHeight = true;

    //When true, autosizes grid based on itemsCount and itemsMargin.
    public bool autoSizeGrid = false;

    public bool overrideItemsStyle = false;
    /// <summary>
    /// Fraction of the cell height used as the item font size when the root resizes fonts
    /// dynamically.
    /// </summary>
    public float dynamicFontSize;

    public GUIStyle itemsStyle;

    public Texture ElementBackgroundTex;

    public bool showOverlay = false;
    public Texture overlayTex;
    public Rect overlayRect;
    public Color overlayColor = Color.white;


    //Actual size of a single item.
    Vector2 actualItemsSize = new Vector2();

    /// <summary>
    /// Creates a child on a new GameObject and parents it to this grid. The name is the child count
    /// plus the type name with "iGUI" and dots removed, so a type printed as "iGUI.iGUIButton" on
    /// the third child becomes "3-Button".
    /// </summary>
    private T _addElement<T>() where T : iGUIElement
    {
        T element = new GameObject().AddComponent<T>();
        element.onCreate();
        element.transform.parent = this.transform;
        element.name = this.transform.GetChildCount().ToString() + "-"
            + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
        return element;
    }

    public T addElement<T>() where T : iGUIElement
    {
        T element = _addElement<T>();
        this.refreshRect();
        return element;
    }

    /// <summary>
    /// Same as addElement, but the numeric name prefix is the given order instead of the child
    /// count.
    /// </summary>
    public T addElement<T>(int order) where T : iGUIElement
    {
        T element = _addElement<T>();
        element.name = order.ToString() + "-"
            + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
        this.refreshRect();
        return element;
    }

    /// <summary>
    /// Returns false and leaves the grid unchanged when the element is not one of its items.
    /// </summary>
    public bool removeElement(iGUIElement element)
    {
        bool contains = items.Any(element2 => element2 == element);

        if (contains)
        {
            DestroyImmediate(element.gameObject);
            this.refreshRect();
            return true;
        }

        return false;
    }

    public override void refreshRect()
    {
        this.rect = this.generateRect(this.containerRect, this.positionAndSize);
        this.m_center = getRectCenter(rect);

        // The child list is reloaded first so that later steps see added or destroyed children.
        fetchItems();

        initItems();

        this.afterInit();

        // Runs after initItems because the font size depends on the cell height computed there.
        this.setDynamicFontSize(dynamicFontSize);

        // Grows the rect to the furthest item edge found from the grid origin, plus the right and
        // bottom padding and margin.
        if (autoSizeGrid)
        {
            float _x = rect.x;
            float _y = rect.y;
            for (int i = 0; i < itemCount; i++)
            {
                Rect item = items[i].rect;
                if (item.xMax > _x)
                {
                    _x = item.xMax;
                }
                if (item.yMax > _y)
                {
                    _y = item.yMax;
                }
            }
            _x += padding.right;
            _x += itemsMargin.right;
            _y += padding.bottom;
            _y += itemsMargin.bottom;

            // With fewer items than columns, the width is extended by the empty cells left in the
            // first row; for example, 4 columns and 1 item adds 3 cell widths. With no items the
            // loop does not run, because 0 % x is 0.
            if (itemCount < itemsCount.x)
            {
                //Pad autosize with the free spaces in the first row
                for (int i = itemCount; i % itemsCount.x != 0; i++)
                {
                    _x += actualItemsSize.x;
                    _x += itemsMargin.right;
                }
            }

            rect.xMax = _x;
            rect.yMax = _y;
        }
    }

    public override void refreshStyle()
    {
        base.refreshStyle();
        refreshItemsStyle();
    }

    protected internal override void initItems()
    {
        // Cell size is the grid size divided by the column and row counts, rounded down; a width
        // of 410 across 4 columns gives cells 102 wide.
        this.m_itemCount = this.items.Length;
        this.actualItemsSize = new Vector2();
        this.actualItemsSize.x = this.rect.width/itemsCount.x;
        this.actualItemsSize.y = this.rect.height/itemsCount.y;

        this.actualItemsSize.x = Mathf.Floor(actualItemsSize.x);
        this.actualItemsSize.y = Mathf.Floor(actualItemsSize.y);

        Rect itemContainerRect = this.getContainerRect();

        //Inject dependencies here
        if (Application.isPlaying)
            this.injectVariables();

        // Each child is placed in the current cell, shifted right by the left margin. After every
        // itemsCount.x children the cursor wraps to the left padding and drops below that child
        // plus both vertical margins; with 4 columns, this happens after indices 3, 7 and so on.
        for (int i = 0; i < this.itemCount; i++)
        {
            iGUIElement child = this.items[i];
            if (child != null)
            {
                itemContainerRect.x += itemsMargin.left;
                child.positionAndSize = new Rect(0f, 0f, itemContainerRect.width, itemContainerRect.height);
                child.init(this, itemContainerRect);
                if ((i + 1) % itemsCount.x == 0)
                {
                    itemContainerRect.x = rect.x + padding.left;
                    itemContainerRect.y = child.rect.yMax + itemsMargin.top + itemsMargin.bottom;
                }
                else
                {
                    itemContainerRect.x = child.rect.xMax + itemsMargin.right;
                }

                overrideItemStyle(child);
            }
        }
    }

    public override void onCreate()
    {
        base.onCreate();

        // When all four values are exactly 0.5, width and height are changed to 1 while the
        // position is kept.
        if (Mathf.Approximately(positionAndSize.x, 0.5f) &&
            Mathf.Approximately(positionAndSize.y, 0.5f) &&
            Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
        {
            positionAndSize.width = 1;
            positionAndSize.height = 1;
        }
        this.itemsStyle = getCopyStyle("gridItem", "button");
    }

    /// <summary>
    /// Returns the index of the first item whose absolute rect holds the point, or -1 when the
    /// point is outside the grid or falls between items.
    /// </summary>
    public override int positionToChildOrder(Vector2 position)
    {
        Rect absoluteRect = this.getAbsoluteRect();
        int currentChildOrder = -1;
        if (absoluteRect.Contains(position))
        {
            for (int i = 0; i < this.itemCount; i++)
            {
                iGUIElement child = this.items[i];
                if (child != null)
                {
                    if (child.getAbsoluteRect().Contains(position))
                    {
                        return i;
                    }
                }
            }
        }
        return currentChildOrder;
    }

    /// <summary>
    /// Destroys every child immediately and then relays out, which leaves the grid with no items.
    /// </summary>
    public void removeAll()
    {
        foreach (var element in items)
        {
            if (element != null)
            {
                DestroyImmediate(element.gameObject);
            }
        }
        this.refreshRect();
    }

    /// <summary>
    /// Draws the background texture under each item, then continues from the cell after the last
    /// item to fill empty slots. For a 4x3 grid with 6 items, the total is 12 when filling in
    /// height, so 6 placeholders are drawn, wrapping after slot 8. Otherwise the total is 4, and
    /// nothing is drawn because 6 is not less than 4.
    /// </summary>
    protected override void customDraw()
    {
        if (ElementBackgroundTex != null)
        {
            if (this.itemCount > 0)
            {
                Rect backgroundRect;

                GUI.backgroundColor = Color.white;
                foreach (iGUIElement child in this.items)
                {
                    GUI.DrawTexture(child.rect, ElementBackgroundTex);
                }
                backgroundRect = this.getContainerRect();

                if (this.itemCount > 0)
                {
                    backgroundRect.x = this.items[itemCount - 1].rect.xMax + (itemsMargin.left + itemsMargin.right);
                    backgroundRect.y = this.items[itemCount - 1].rect.y;
                    if (itemCount % itemsCount.x == 0)
                    {
                        backgroundRect.x = rect.x + padding.left + itemsMargin.left;
                        backgroundRect.y = this.items[itemCount - 1].rect.yMax + itemsMargin.top + itemsMargin.bottom;
                    }
                }

                int currentItem = this.itemCount;
                int howManyToDraw = (int) itemsCount.x;

                if (FillElementBackgroundInHeight)
                {
                    howManyToDraw *= (int) itemsCount.y;
                }

                while (currentItem < howManyToDraw)
                {
                    GUI.DrawTexture(backgroundRect, ElementBackgroundTex);
                    ++currentItem;
                    if (currentItem % itemsCount.x == 0)
                    {
                        backgroundRect.x = rect.x + padding.left;
                        backgroundRect.y += backgroundRect.height + itemsMargin.top + itemsMargin.bottom;
                    }
                    else
                    {
                        backgroundRect.x += backgroundRect.width + (itemsMargin.left + itemsMargin.right);
                    }
                }
            }
        }

        this.drawItems();
    }

    /// <summary>
    /// The font size is the cell height times the factor; a height of 40 with 0.4 gives 16. On a
    /// touch device without dynamic resizing, a size of 0 makes Unity use the font's default size.
    /// </summary>
    public void setDynamicFontSize(float fontSize)
    {
        dynamicFontSize = fontSize;
        if (iGUIRoot.instance.dynamicFontResizing)
        {
            this.itemsStyle.fontSize = Mathf.RoundToInt(this.actualItemsSize.y * fontSize);
        }
        else if (iGUIRoot.isTouchDevice)
        {
            this.itemsStyle.fontSize = 0;
        }
    }

    public void setItemsStyle(string styleName)
    {
        setItemsStyle(getCopyStyle(styleName));
    }

    public void setItemsStyle(GUIStyle style)
    {
        this.itemsStyle = style;
        refreshItemsStyle();
    }

    protected override void afterDraw()
    {
        base.afterDraw();
        drawOverlay();
    }

    /// <summary>
    /// GUI.color is saved and restored so that the overlay tint does not carry over into later GUI
    /// drawing.
    /// </summary>
    protected virtual void drawOverlay()
    {
        if (showOverlay && overlayTex != null)
        {
            Color color = GUI.color;
            GUI.color = overlayColor;
            GUI.DrawTexture(overlayRect, overlayTex);
            GUI.color = color;
        }
    }

    /// <summary>
    /// Makes it easier to define how containers handle the itemstyle in respect to the items
    /// </summary>
    protected virtual void overrideItemStyle(iGUIElement item)
    {
        if (overrideItemsStyle)
        {
            if (item is iGUIButton)
            {
                iGUIButton it = item as iGUIButton;
                it.style = new GUIStyle(itemsStyle);
                it.refreshStyle();
                it.setDynamicFontSize(dynamicFontSize);
            }
            else if (item is iGUILabel)
            {
                iGUILabel it = item as iGUILabel;
                it.style = new GUIStyle(itemsStyle);
                it.refreshStyle();
                it.setDynamicFontSize(dynamicFontSize);
            }
            else if (item is iGUIToggleButton)
            {
                iGUIToggleButton it = item as iGUIToggleButton;
                it.style = new GUIStyle(itemsStyle);
                it.refreshStyle();
                it.setDynamicFontSize(dynamicFontSize);
            }
        }
    }

    /// <summary>
    /// Reapplies the item style to every current child; it is called after the grid style or the
    /// item style changes.
    /// </summary>
    private void refreshItemsStyle()
    {
        if (overrideItemsStyle)
        {
            for (int i = 0; i < this.itemCount; i++)
            {
                if (this.items[i] != null)
                {
                    overrideItemStyle(this.items[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first cell: inset by the left and top padding and the top margin, with the cell
    /// size reduced by the margins on both sides. initItems advances it for each child.
    /// </summary>
    private Rect getContainerRect()
    {
        Rect rect = new Rect(this.rect);
        rect.x += padding.left;
        rect.y += padding.top;

        rect.y += itemsMargin.top;
        rect.width = actualItemsSize.x;
        rect.width -= (itemsMargin.left + itemsMargin.right);
        rect.height = actualItemsSize.y;
        rect.height -= (itemsMargin.top + itemsMargin.bottom);
        return rect;
    }
}
