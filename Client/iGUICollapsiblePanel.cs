/*
 * A panel whose first item is its header: collapsed, it hides its other items and shrinks to the
 * header's height; expanded, it shows them and takes its height back. The caller lays out the
 * panel's container again afterwards.
 */
using UnityEngine;
using iGUI;

public class iGUICollapsiblePanel : iGUIPanel
{
    public bool collapsed { get; private set; }

    private float _ExpandedHeight;

    public void setCollapsed(bool collapse)
    {
        if (collapse == collapsed || itemCount == 0)
        {
            return;
        }

        if (collapse)
        {
            _ExpandedHeight = positionAndSize.height;
            positionAndSize.height = items[0].rect.height + padding.vertical;
        }
        else
        {
            positionAndSize.height = _ExpandedHeight;
        }
        for (int i = 1; i < itemCount; i++)
        {
            items[i].setEnabled(!collapse);
        }
        collapsed = collapse;
    }
}
