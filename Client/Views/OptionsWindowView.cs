/*
 * Builds the "OptionsWindow" smart object (iGUISmartPrefab_OptionsWindow): the tab choice at the
 * top; the audio tab's four volume sliders; the graphics tab's display settings and 3D view
 * settings on the left and the quality settings on the right; the OK, cancel and X buttons.
 */
using UnityEngine;
using iGUI;

public static class OptionsWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        iGUIContainer audio = ViewHelper.Add<iGUIContainer>(window, "tabAudioContainer", 10, 40, 646, 560);
        string[] sliders = { "tabAudioMasterVolumeSlider", "tabAudioGUIVolumeSlider", "tabAudio3DVolumeSlider", "tabAudioMusicVolumeSlider" };
        for (int i = 0; i < sliders.Length; i++)
        {
            ViewHelper.Add<iGUIFloatHorizontalSlider>(audio, sliders[i], 0, i * 44, 600, 30);
        }

        iGUIContainer graphics = ViewHelper.Add<iGUIContainer>(window, "tabGraphicsContainer", 10, 40, 646, 560);
        ViewHelper.Add<iGUILabel>(graphics, "tabGraphicsDisplayHeader", 0, 0, 310, 24);
        AddLists(graphics, 0, 28, "tabGraphicsDisplayModeDrpDwnLst", "tabGraphicsResolutionDrpDwnLst", "tabGraphicsRefreshRateDrpDwnLst", "tabGraphicsVSyncDrpDwnLst");
        ViewHelper.Add<iGUILabel>(graphics, "tabGraphics3DViewHeader", 0, 240, 310, 24, Language.Get("OPTIONS_GRAPHICS_3D_VIEW"));
        AddLists(graphics, 0, 268, "tabGraphics3DViewDrpDwnLst", "tabGraphics3DPostDrpDwnLst", "tabGraphics3DTerrainDrpDwnLst", "tabGraphics3DOceanDrpDwnLst");
        ViewHelper.Add<iGUILabel>(graphics, "tabGraphics3DEnabledSyncLbl", 0, 480, 200, 30);
        ViewHelper.Add<iGUIToggleButton>(graphics, "tabGraphics3DEnabledTglBtn", 210, 480, 100, 30);
        ViewHelper.Add<iGUILabel>(graphics, "tabGraphicsGfxHeader", 330, 0, 310, 24);
        AddLists(graphics, 330, 28, "tabGraphicsGfxQualityDrpDwnLst", "tabGraphicsGfxTextureDrpDwnLst", "tabGraphicsGfxLightingDrpDwnLst",
            "tabGraphicsGfxShadowsDrpDwnLst", "tabGraphicsGfxAADrpDwnLst", "tabGraphicsGfxAniDrpDwnLst");

        ViewHelper.Add<iGUIButton>(window, "okBtn", 390, 610, 126, 36);
        // Last, as its Init shows one of the tabs above.
        ViewHelper.AddChoice(window, "tabButtonsChkBxGrp", 10, 0, 400, 30, "OPTIONS_TAB_AUDIO", "OPTIONS_TAB_GRAPHICS").layout = iGUICheckboxLayout.Horizontal;
    }

    /// <summary>
    /// Drop-down lists one under another, each with its label on its left.
    /// </summary>
    private static void AddLists(iGUIContainer tab, float x, float y, params string[] lists)
    {
        for (int i = 0; i < lists.Length; i++)
        {
            ViewHelper.Add<iGUIDropDownList>(tab, lists[i], x, y + i * 50, 310, 30);
        }
    }
}
