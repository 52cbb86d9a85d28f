/*
 * Draws a tree-style list whose children sit to the right of a gutter holding a vertical line, a
 * horizontal connector per child and a dot at each connector's end. refreshRect turns relative
 * sizes into pixels, and beforeInitItems builds the line rects and narrows the container rect so
 * the children are laid out past the gutter. afterInitItems then restores the full rect. While
 * drawing, the box is drawn behind the items and the lines after them, aligned to each child's
 * vertical centre.
 */
using UnityEngine;
using iGUI;

public class iGUIListHierarchy : iGUICustomContainer
{
    /// <summary>
    /// When true, connectors align with a child's first sub-item instead of the child itself.
    /// </summary>
    public bool alignLineWithItemChild = false;
    public bool autoSize = false;
    public GUIStyle style;
    public Texture horizontalLine;
    public Texture verticalLine;
    public Texture lineDot;

    /// <summary>
    /// Values up to 1 are fractions: the gutter width is relative to the container width, and the
    /// line and dot sizes are relative to the gutter. Larger values are taken as pixels.
    /// </summary>
    public float hierarchyWidth = 0.07f;
    public float lineWidth = 0.17f;
    public float dotSize = 0.2f;

    private float absHierarchyWidth;
    private float absLineWidth;
    private float absDotSize;

    private Rect verticalLineRect;
    private Rect horizontalLineRect;
    private Rect lineDotRect;

    public override void refreshRect()
    {
        base.refreshRect();
        if (this.hierarchyWidth <= 1)
        {
            // A 400-wide container with 0.07 gives a 28-pixel gutter. The line is then 28 × 0.17 =
            // 4.76, rounded to 5, and the dot is 5.6, rounded to 6.
            this.absHierarchyWidth = this.rect.width*this.hierarchyWidth;
        }
        else
        {
            this.absHierarchyWidth = this.hierarchyWidth;
        }
        this.absHierarchyWidth = Mathf.Round(this.absHierarchyWidth);

        if (this.lineWidth <= 1)
        {
            this.absLineWidth = this.absHierarchyWidth*this.lineWidth;
        }
        else
        {
            this.absLineWidth = this.lineWidth;
        }
        this.absLineWidth = Mathf.Round(this.absLineWidth);

        // The line thickness is capped at the gutter width.
        if (this.absLineWidth > this.absHierarchyWidth)    
        {
            this.absLineWidth = this.absHierarchyWidth;
        }

        if (this.dotSize <= 1)
        {
            this.absDotSize = this.absHierarchyWidth*this.dotSize;
        }
        else
        {
            this.absDotSize = this.dotSize;
        }
        this.absDotSize = Mathf.Round(this.absDotSize);

        // The dot size is capped at the gutter width.
        if (this.absDotSize > this.absHierarchyWidth)    
        {
            this.absDotSize = this.absHierarchyWidth;
        }

        //Autosize
        if (this.autoSize)
        {
            // With autoSize, the height runs from the top of the container to the bottom of the
            // last item.
            if (this.itemCount > 0)
            {
                this.rect.height = this.items[this.itemCount - 1].rect.yMax - this.rect.y;
            }
            else
            {
                this.rect.height = 0;
            }
        }
    }

    protected override void beforeInitItems()
    {
        //Skip if we have no items in the container
        if (this.itemCount > 0)
        {
            //Windows to draw the lines
            this.verticalLineRect = this.rect;
            // The vertical line is placed at half the gutter width as its x value and ends at the
            // vertical centre of the last child, or of that child's first sub-item.
            this.verticalLineRect.x = this.absHierarchyWidth/2;
            this.verticalLineRect.width = this.absLineWidth;

            iGUIElement yEnd = this.items[this.itemCount - 1];
            if (this.alignLineWithItemChild && yEnd.itemCount > 0)
            {
                yEnd = yEnd.items[0];
            }

            this.verticalLineRect.yMax = Mathf.Round(yEnd.rect.yMax - yEnd.rect.height/2);


            this.horizontalLineRect = this.rect;
            this.horizontalLineRect.x = this.verticalLineRect.x;
            // The connector runs from the vertical line to the gutter's right edge.
            this.horizontalLineRect.width = this.absHierarchyWidth - this.horizontalLineRect.x;
            this.horizontalLineRect.height = this.absLineWidth;

            this.lineDotRect = new Rect();
            this.lineDotRect.width = this.absDotSize;
            this.lineDotRect.height = this.absDotSize;

            // The dot is centred on the gutter's right edge, where the connectors end.
            this.lineDotRect.x = this.absHierarchyWidth - this.lineDotRect.width/2;

            // The container is narrowed so that children lay out to the right of the gutter;
            // afterInitItems must undo this, or the rect would shrink on every layout.
            this.rect.x += this.absHierarchyWidth;
            this.rect.width -= this.absHierarchyWidth;
        }
    }



    /// <summary>
    /// Runs even when there are no items, while beforeInitItems only narrows when there are items.
    /// </summary>
    protected override void afterInitItems()
    {
        if (this.itemCount > 0)
        {
            this.rect.x -= this.absHierarchyWidth;
            this.rect.width+= this.absHierarchyWidth;
        }
    }

    protected override void beforeDrawItems()
    {
        GUI.Box(this.rect, this.label, style);
    }

    protected override void afterDrawItems()
    {
        if (this.itemCount > 0)
        {
            // Connectors and dots are drawn only when a vertical line texture is set.
            if (this.verticalLine != null)
            {
                GUI.DrawTexture(this.verticalLineRect, this.verticalLine, ScaleMode.StretchToFill, true);
                for (int i = 0; i < this.itemCount; i++)
                {
                    iGUIElement subject = this.items[i];
                    if (this.alignLineWithItemChild && subject.itemCount > 0)
                    {
                        subject = subject.items[0];
                    }

                    if (this.horizontalLine != null)
                    {
                        // Centres the connector's thickness on the child's vertical middle.
                        this.horizontalLineRect.y = subject.rect.y + subject.rect.height/2 -
                                                    this.horizontalLineRect.height/2;
                        GUI.DrawTexture(this.horizontalLineRect, this.horizontalLine, ScaleMode.StretchToFill, true);
                    }

                    if (this.lineDot != null)
                    {
                        this.lineDotRect.y = subject.rect.yMax - subject.rect.height/2 - this.lineDotRect.height/2 -
                                             this.horizontalLineRect.height/2;
                        GUI.DrawTexture(this.lineDotRect, this.lineDot, ScaleMode.StretchToFill, true);
                    }
                }
            }
        }
    }

}
