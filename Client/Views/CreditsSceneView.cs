/*
 * Builds the "Credits" scene: its music and an iGUI root run by iGUICode_Credits whose scroll view
 * holds the credits, taller than the screen so that they scroll.
 */
using UnityEngine;
using iGUI;

public static class CreditsSceneView
{
    public static void Build()
    {
        GameObject rootObject = new GameObject("CreditsGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Credits).FullName;
        iGUICode_Credits code = rootObject.AddComponent<iGUICode_Credits>();
        code.CreditsMusic = new Sound();
        code.CreditsMusic.IsMusic = true;
        code.CreditsMusic.Loop = true;
        code.CreditsMusic.AudioClips = new AudioClip[] { Resources.Load("Music/Credits", typeof(AudioClip)) as AudioClip };

        iGUIScrollView credits = ViewHelper.Add<iGUIScrollView>(root, "creditsScrollView", 240, 0, 800, 800);
        credits.isAreaHeightRelative = false;
        credits.areaHeight = 2400;
        ViewHelper.Add<iGUILabel>(credits, "", 0, 800, 780, 60, Language.Get("MAIN_CREDITS").ToUpper());
    }
}
