/*
 * What the views share: adding an element under the variable name its code component reads, at a
 * rect in pixels from the top left of its container; the frame of a menu window (the window element
 * with the two close buttons that MenuWindowBase binds); and the difficulty choice and the headed
 * texts the menu windows repeat.
 */
using UnityEngine;
using iGUI;

public static class ViewHelper
{
    /// <summary>
    /// The text keys of the difficulty options, easy to hard.
    /// </summary>
    public static readonly string[] Skills = { "DIFFICULTY_SETTING_EASY", "DIFFICULTY_SETTING_NORMAL", "DIFFICULTY_SETTING_HARD" };

    /// <summary>
    /// Adds an element of type T to the container. Sizes and positions are pixels (iGUI reads
    /// values between -2 and 2 as shares of the container, so pixel values keep clear of them).
    /// </summary>
    public static T Add<T>(iGUIContainer parent, string variableName, float x, float y, float width, float height) where T : iGUIElement
    {
        T element = parent.addElement<T>(new Rect(x, y, width, height));
        element.variableName = variableName;
        return element;
    }

    /// <summary>
    /// Adds an element of type T with its label text.
    /// </summary>
    public static T Add<T>(iGUIContainer parent, string variableName, float x, float y, float width, float height, string text) where T : iGUIElement
    {
        T element = Add<T>(parent, variableName, x, y, width, height);
        element.label.text = text;
        return element;
    }

    /// <summary>
    /// Adds a menu window right of the main menu's buttons: the window (rootWindow), its X button
    /// (closeXBtn) in the top right corner and its close button (closeBtn) in the bottom right one.
    /// </summary>
    public static iGUIWindow AddMenuWindow(iGUIContainer parent)
    {
        iGUIWindow window = Add<iGUIWindow>(parent, "rootWindow", 560, 60, 680, 680);
        Add<iGUIButton>(window, "closeXBtn", 620, 0, 36, 30, "X");
        Add<iGUIButton>(window, "closeBtn", 530, 610, 126, 36);
        return window;
    }

    /// <summary>
    /// Adds a group of options of which one is chosen, without a label of its own. Its options
    /// are there before its window first shows (the code localizes them later).
    /// </summary>
    public static iGUICheckboxGroup AddChoice(iGUIContainer parent, string variableName, float x, float y, float width, float height, params string[] options)
    {
        iGUICheckboxGroup group = Add<iGUICheckboxGroup>(parent, variableName, x, y, width, height);
        group.isSingleSelect = true;
        group.labelWidth = 0;
        foreach (string option in options)
        {
            group.addOption(Language.Get(option));
        }
        return group;
    }

    /// <summary>
    /// Adds a header over a read-only text across a 386 pixel wide panel, from y for the height.
    /// </summary>
    public static void AddText(iGUIContainer panel, string headerName, string textName, float y, float height)
    {
        Add<iGUILabel>(panel, headerName, 5, y + 5, 370, 22);
        iGUITextarea text = Add<iGUITextarea>(panel, textName, 5, y + 30, 370, height - 30);
        text.readOnly = true;
        text.labelWidth = 0;
    }
}
