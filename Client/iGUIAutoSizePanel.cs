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

        float height = iGUIAutoSizeContainer.HeightOfItems(this);
        if (!Mathf.Approximately(height, rect.height))
        {
            _Resizing = true;
            setHeight(height);
            _Resizing = false;
        }
    }
}
