/*
 * A scroll view of chat lines: each line is added as a label below the others, the scroll area
 * grows to hold them and the view scrolls to the newest line.
 */
using UnityEngine;
using iGUI;

public class iGUIChatScrollView : iGUIScrollView
{
    /// <summary>
    /// Height of one line, as a share of the view's height.
    /// </summary>
    public float lineHeight = 0.1f;
    public Color textColor = Color.white;

    public iGUIChatScrollView()
    {
        layout = iGUILayout.Vertical;
    }

    /// <summary>
    /// A line "player: text" in the text color.
    /// </summary>
    public void addChatMessage(string from, string message)
    {
        addChatMessage(string.Format("{0}: {1}", from, message), textColor);
    }

    public void addChatMessage(string text, Color color)
    {
        iGUILabel line = addElement<iGUILabel>(new Rect(0f, 0f, 1f, lineHeight / Mathf.Max(areaHeight, lineHeight)));
        line.label.text = text;
        line.labelColor = color;

        areaHeight = Mathf.Max(1f, itemCount * lineHeight);
        foreach (iGUIElement item in items)
        {
            item.setHeight(lineHeight / areaHeight);
        }
        refreshRect();
        scrollPosition.y = Mathf.Max(0f, scrollArea.height - rect.height);
    }
}
