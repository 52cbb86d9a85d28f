/*
 * The game's chat list: chat lines from players and messages of the game, each added as a label
 * at the bottom with its game time, chat in chatColor and game messages in gameMessageColor. The
 * game hides the list while it is empty; a line shows it.
 */
using UnityEngine;
using iGUI;

public class iGUIChatListBox : iGUIListBox
{
    public Color chatColor = Color.white;
    public Color gameMessageColor = Color.yellow;
    /// <summary>
    /// Height of one line, as a share of the list's height.
    /// </summary>
    public float lineHeight = 0.1f;

    public void addChatMessage(Message message)
    {
        addLine(message, chatColor);
    }

    public void addGameMessage(Message message)
    {
        addLine(message, gameMessageColor);
    }

    private void addLine(Message message, Color color)
    {
        iGUILabel line = addElement<iGUILabel>(new Rect(0f, 0f, 1f, lineHeight));
        line.label = new GUIContent(string.Format("[{0}] {1}", message.Time.ToString("HH:mm"), message.Header), message.Body);
        line.labelColor = color;
        enabled = true;
        refreshRect();
        scrollToBottom();
    }
}
