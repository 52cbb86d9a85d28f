/*
 * A container that takes the height its items need: after laying them out it sets its height, in
 * pixels, to reach the bottom of its lowest enabled item (and its padding), and lays them out once
 * more when that changed its size.
 */
using UnityEngine;
using iGUI;

public class iGUIAutoSizeContainer : iGUIContainer
{
    private bool _Resizing;

    public override void refreshRect()
    {
        base.refreshRect();
        if (_Resizing)
        {
            return;
        }

        float height = HeightOfItems(this);
        if (!Mathf.Approximately(height, rect.height))
        {
            _Resizing = true;
            setHeight(height);
            _Resizing = false;
        }
    }

    /// <summary>
    /// The height, in pixels, that reaches the bottom of the container's lowest enabled item and its padding.
    /// </summary>
    public static float HeightOfItems(iGUIContainer container)
    {
        float bottom = container.rect.y;
        foreach (iGUIElement item in container.items)
        {
            if (item != null && item.enabled)
            {
                bottom = Mathf.Max(bottom, item.rect.yMax + item.margin.bottom);
            }
        }
        return Mathf.Max(2f, bottom - container.rect.y + container.padding.bottom);
    }
}
