/*
 * A button showing live data: its text is rebuilt before every draw from a format string and
 * delegates read at that moment (as iGUILabelData does for labels), and a check delegate can keep
 * it highlighted while it holds. An overlay texture can be drawn over it, filling the button or
 * placed by overlayRect.
 */
using System;
using UnityEngine;
using iGUI;

public class iGUIButtonData : iGUIButtonHighlight
{
    public Texture overlayTex;
    public bool showOverlay = false;
    public bool autoSizeOverlay = true;
    /// <summary>
    /// Used only when autoSizeOverlay is off: the size is a share of the button's size, and the
    /// position a share of the space left beside the overlay (values of 2 or more are pixels).
    /// </summary>
    public Rect overlayRect = new Rect(0, 0, 1, 1);

    string format = String.Empty;
    Func<object>[] data;
    Func<bool> highlightCheck;

    public void setData(string format, Func<object> data)
    {
        setData(format, new Func<object>[] { data });
    }

    /// <summary>
    /// With "{0}/{1}" and delegates returning 30 and 100 the button reads "30/100".
    /// </summary>
    public void setData(string format, params Func<object>[] data)
    {
        this.format = format;
        this.data = data;
    }

    /// <summary>
    /// The button is highlighted exactly while check returns true.
    /// </summary>
    public void setHighlightCheck(Func<bool> check)
    {
        highlightCheck = check;
    }

    /// <summary>
    /// Drops the data and the check, empties the text and takes the highlight off.
    /// </summary>
    public void clear()
    {
        label.text = format = String.Empty;
        data = null;
        highlightCheck = null;
        setHighlighted(false);
    }

    internal override void draw()
    {
        if (data != null)
        {
            object[] values = new object[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                values[i] = data[i]();
            }
            label.text = String.Format(format, values);
        }
        if (highlightCheck != null)
        {
            setHighlighted(highlightCheck());
        }
        base.draw();
    }

    protected override void afterDraw()
    {
        base.afterDraw();
        if (showOverlay && overlayTex != null)
        {
            GUI.DrawTexture(autoSizeOverlay ? rect : placeRect(overlayRect), overlayTex);
        }
    }

    /// <summary>
    /// A rectangle in screen coordinates placed in the button as overlayRect describes.
    /// </summary>
    protected Rect placeRect(Rect source)
    {
        float width = inputValueToRectValue(rect.width, source.width);
        float height = inputValueToRectValue(rect.height, source.height);
        return new Rect(rect.x + inputValueToRectValue(rect.width - width, source.x),
                        rect.y + inputValueToRectValue(rect.height - height, source.y), width, height);
    }
}
