/*
 * Builds the "WinLoseScreen" smart object (iGUISmartPrefab_WinLoseScreen): the result of the
 * mission over the whole screen, hidden until the game is won or lost. Its background image, the
 * header, the mission and its real and game time, the units lost and destroyed by kind (aircraft,
 * surface ships, submarines, land installations) as label and value pairs, and the next, retry and
 * exit buttons at the bottom.
 */
using UnityEngine;
using iGUI;

public static class WinLoseScreenView
{
    private static readonly string[] Kinds = { "aircraft", "surfaceShips", "submarines", "landInstallations" };

    public static void Build(iGUIContainer parent)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(parent, "rootPanel", 240, 100, 800, 600);
        ViewHelper.Add<iGUIImage>(panel, "backgroundImg", 0, 0, 800, 600);
        ViewHelper.Add<iGUILabel>(panel, "headerLbl", 20, 20, 760, 50);
        AddPair(panel, "mission", 20, 90);
        AddPair(panel, "time", 20, 130);
        AddPair(panel, "gameTime", 20, 170);

        ViewHelper.Add<iGUILabel>(panel, "unitsLostHeaderLbl", 20, 230, 370, 30);
        ViewHelper.Add<iGUILabel>(panel, "unitsDestroyedHeaderLbl", 410, 230, 370, 30);
        for (int i = 0; i < Kinds.Length; i++)
        {
            AddPair(panel, Kinds[i] + "Lost", 20, 270 + i * 40);
            AddPair(panel, Kinds[i] + "Destroyed", 410, 270 + i * 40);
        }

        ViewHelper.Add<iGUIButton>(panel, "nextBtn", 410, 530, 110, 40);
        ViewHelper.Add<iGUIButton>(panel, "retryBtn", 540, 530, 110, 40);
        ViewHelper.Add<iGUIButton>(panel, "exitBtn", 670, 530, 110, 40);
    }

    /// <summary>
    /// Adds a label (name + "Lbl") and its value right of it (name + "ValueLbl").
    /// </summary>
    private static void AddPair(iGUIContainer panel, string name, float x, float y)
    {
        ViewHelper.Add<iGUILabel>(panel, name + "Lbl", x, y, 250, 30);
        ViewHelper.Add<iGUILabel>(panel, name + "ValueLbl", x + 260, y, 110, 30);
    }
}
