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

        float bottom = rect.y;
        foreach (iGUIElement item in items)
        {
            if (item != null && item.enabled)
            {
                bottom = Mathf.Max(bottom, item.rect.yMax + item.margin.bottom);
            }
        }
        float height = Mathf.Max(2f, bottom - rect.y + padding.bottom);
        if (!Mathf.Approximately(height, rect.height))
        {
            _Resizing = true;
            setHeight(height);
            _Resizing = false;
        }
    }
}
