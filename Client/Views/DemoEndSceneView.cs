/*
 * Builds the "DemoEnd" scene: an iGUI root run by iGUICode_DemoEnd with the buy button, the links
 * to the game's pages and, in one place, the menu or the exit button (the code shows one of them).
 */
using UnityEngine;
using iGUI;

public static class DemoEndSceneView
{
    public static void Build()
    {
        GameObject rootObject = new GameObject("DemoEndGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_DemoEnd).FullName;

        ViewHelper.Add<iGUIButton>(root, "buyBtn", 490, 200, 300, 60, "Buy the full game");
        ViewHelper.Add<iGUIButton>(root, "webBtn", 490, 290, 300, 40, "Web site");
        ViewHelper.Add<iGUIButton>(root, "forumBtn", 490, 340, 300, 40, "Forum");
        ViewHelper.Add<iGUIButton>(root, "facebookBtn", 490, 390, 300, 40, "Facebook");
        ViewHelper.Add<iGUIButton>(root, "twitterBtn", 490, 440, 300, 40, "Twitter");
        ViewHelper.Add<iGUIButton>(root, "menuBtn", 490, 520, 300, 50, "Main menu");
        ViewHelper.Add<iGUIButton>(root, "exitBtn", 490, 520, 300, 50, Language.Get("MAIN_QUIT"));
    }
}
