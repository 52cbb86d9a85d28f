/*
 * Builds the "QuickMenu" smart object (iGUISmartPrefab_QuickMenu): the pause menu the Game scene
 * opens on Esc, a modal dialog over the whole screen holding its buttons one under another
 * (resume, save, load, encyclopedia, options, exit to menu, exit to desktop) where the main menu
 * has its buttons, so the options window it opens shows right of them as in the main menu. It
 * starts hidden.
 */
using UnityEngine;
using iGUI;

public static class QuickMenuView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIModalDialog dialog = ViewHelper.Add<iGUIModalDialog>(parent, "rootDialog", 0, 0, 1280, 800);
        iGUIStyleContainer buttons = ViewHelper.Add<iGUIStyleContainer>(dialog, "buttonsContainer", 280, 200, 260, 360);
        buttons.layout = iGUILayout.VerticalDense;
        buttons.itemsMargin = new RectOffset(0, 0, 0, 10);
        string[] names = { "resumeBtn", "saveBtn", "loadBtn", "encyclopediaBtn", "optionsBtn", "exitToMenuBtn", "exitToWindowsBtn" };
        foreach (string name in names)
        {
            ViewHelper.Add<iGUIButton>(buttons, name, 0, 0, 260, 40);
        }
    }
}
