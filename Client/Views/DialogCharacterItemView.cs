/*
 * Builds the "DialogCharacterItem" smart object (iGUISmart_DialogCharacterItem) the Dialog scene
 * shows three of: a panel with the speaker's portrait, name and the list their lines are typed in.
 */
using UnityEngine;
using iGUI;

public static class DialogCharacterItemView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIPanel panel = parent.addElement<iGUIPanel>(new Rect(0, 0, 0.45f, 0.4f));
        panel.variableName = "rootPanel";
        ViewHelper.Add<iGUIImage>(panel, "characterImage", 10, 10, 200, 260);
        ViewHelper.Add<iGUILabel>(panel, "characterNameLbl", 10, 276, 200, 30);
        ViewHelper.Add<iGUIListBox>(panel, "characterDialogLstBx", 220, 10, 346, 296);
    }
}
