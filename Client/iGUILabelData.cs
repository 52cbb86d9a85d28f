/*
 * Shows text rebuilt before every draw from a format string and delegates that are read at that
 * moment.
 */
using System;
using iGUI;

public class iGUILabelData : iGUILabel
{
    string format = String.Empty;
    Func<object>[] data;

    /// <summary>
    /// Wraps a single delegate into the array form.
    /// </summary>
    public void setData(string format, Func<object> data)
    {
        this.setData(format, new Func<object>[] { data });
    }

    public void setData(string format, params Func<object>[] data)
    {
        this.format = format;
        this.data = data;
    }

    /// <summary>
    /// Dropping the delegates stops beforeDraw from rewriting the now empty text.
    /// </summary>
    public void clearData()
    {
        this.label.text = this.format = String.Empty;
        this.data = null;
    }

    /// <summary>
    /// Each delegate is called in order, and its result fills the matching placeholder; with
    /// "{0}/{1}" and delegates returning 30 and 100, the label reads "30/100".
    /// </summary>
    protected override void beforeDraw()
    {
        base.beforeDraw();
        if (this.data != null)
        {
            object[] returnValues = new object[data.Length];
            for (int i = 0; i < this.data.Length; i++)
            {
                returnValues[i] = this.data[i]();
            }

            this.label.text = String.Format(format, returnValues);
        }
    }
}
