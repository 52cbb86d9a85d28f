/*
 * What the views share: adding an element under the variable name its code component reads, at a
 * rect in pixels from the top left of its container; the frame of a menu window (the window element
 * with the two close buttons that MenuWindowBase binds); and the difficulty choice and the headed
 * texts the menu windows repeat; an element under a parent that is no container (a grid, a tab
 * panel); the values the editor gives a game script's fields.
 */
using System;
using System.Collections;
using System.Reflection;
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

    /// <summary>
    /// Adds an element of type T under a parent that is no container (a grid or a tab panel),
    /// as the editor sets it there; the parent lays it out when it initializes.
    /// </summary>
    public static T AddChild<T>(iGUIElement parent, string variableName, float x, float y, float width, float height, string text) where T : iGUIElement
    {
        GameObject elementObject = new GameObject((parent.transform.childCount + 1) + "-" + typeof(T).Name);
        T element = elementObject.AddComponent<T>();
        element.positionAndSize = new Rect(x, y, width, height);
        element.onCreate();
        element.variableName = variableName;
        element.label.text = text;
        elementObject.transform.parent = parent.transform;
        return element;
    }

    /// <summary>
    /// Gives the fields of the game's own script that the editor shows, and that hold nothing,
    /// what the editor gives them: an empty style, list or object of a serializable class (a
    /// sound, an icon). Fields of the engine's and iGUI's classes are left as they are.
    /// </summary>
    public static void SetEditorDefaults(Component component)
    {
        for (Type type = component.GetType(); type != null && type.Assembly == typeof(ViewHelper).Assembly && type.Namespace != "iGUI"; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type fieldType = field.FieldType;
                bool shown = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                bool editorMade = fieldType == typeof(GUIStyle) || fieldType == typeof(RectOffset) || (fieldType.IsGenericType && typeof(IList).IsAssignableFrom(fieldType)) ||
                                  (fieldType.IsClass && fieldType.IsSerializable && fieldType.Assembly == typeof(ViewHelper).Assembly && !typeof(Delegate).IsAssignableFrom(fieldType));
                if (shown && editorMade && !field.IsNotSerialized && field.GetValue(component) == null)
                {
                    field.SetValue(component, Activator.CreateInstance(fieldType));
                }
            }
        }
    }
}
