/*
 * A panel that takes the height its items need, as iGUIAutoSizeContainer does for containers.
 */
using UnityEngine;
using iGUI;

public class iGUIAutoSizePanel : iGUIPanel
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
