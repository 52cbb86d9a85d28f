/*
 * Builds the "MessageBox" smart object (iGUISmartPrefab_MessageBox): a window in the middle of the
 * screen with its header, its text in a panel, a list and either the OK button or the pair of
 * accept and cancel buttons; the X button closes it.
 */
using UnityEngine;
using iGUI;

public static class MessageBoxView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.Add<iGUIWindow>(parent, "rootWindow", 390, 250, 500, 300);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 430, 30);
        ViewHelper.Add<iGUIButton>(window, "closeBtn", 450, 0, 36, 30, "X");
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(window, "panel", 10, 36, 470, 150);
        ViewHelper.Add<iGUILabel>(panel, "textArea", 5, 5, 455, 140);
        ViewHelper.Add<iGUIListBox>(window, "listBox", 10, 190, 470, 40);
        ViewHelper.Add<iGUIButton>(window, "okBtn", 190, 240, 110, 36, Language.Get("UI_GENERIC_OK"));
        iGUIContainer buttons = ViewHelper.Add<iGUIContainer>(window, "buttonsContainer", 100, 240, 290, 36);
        ViewHelper.Add<iGUIButton>(buttons, "acceptBtn", 0, 0, 140, 36);
        ViewHelper.Add<iGUIButton>(buttons, "cancelBtn", 150, 0, 140, 36);
    }
}
