/*
 * Builds the "GameLobbyWindow" smart object (iGUISmartPrefab_GameLobbyWindow): the game settings,
 * the players (GameLobbyPlayerItem rows), the invite button and the chat on the left; on the right
 * the scenario's name, picture, description and objectives; the start and close buttons at the
 * bottom, with the indicator shown while the game starts.
 */
using UnityEngine;
using iGUI;

public static class GameLobbyWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        ViewHelper.Add<iGUIDropDownList>(window, "gamePrivacyDrpDwnLst", 10, 40, 155, 28).labelWidth = 0;
        ViewHelper.Add<iGUIDropDownList>(window, "gameTimeCompressionDrpDwnLst", 175, 40, 155, 28).labelWidth = 0;
        ViewHelper.Add<iGUIContainer>(window, "playerListContainer", 10, 76, 320, 180).layout = iGUILayout.Vertical;
        ViewHelper.Add<iGUIButton>(window, "invitePlayerBtn", 10, 262, 200, 32);

        iGUIPanel chat = ViewHelper.Add<iGUIPanel>(window, "chatPanel", 10, 300, 320, 300);
        ViewHelper.Add<iGUIChatScrollView>(chat, "chatScrollView", 5, 24, 305, 230);
        ViewHelper.Add<iGUITextfield>(chat, "chatTxtField", 5, 260, 305, 30).labelWidth = 0;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 340, 40, 316, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 340, 72, 316, 110);
        ViewHelper.Add<iGUILabel>(window, "descHeaderLbl", 340, 188, 316, 22);
        iGUITextarea desc = ViewHelper.Add<iGUITextarea>(window, "descTextArea", 340, 214, 316, 200);
        desc.readOnly = true;
        desc.labelWidth = 0;
        ViewHelper.Add<iGUILabel>(window, "objHeaderLbl", 340, 420, 316, 22);
        iGUITextarea objectives = ViewHelper.Add<iGUITextarea>(window, "objTextArea", 340, 446, 316, 154);
        objectives.readOnly = true;
        objectives.labelWidth = 0;

        ViewHelper.Add<iGUIButton>(window, "startGameBtn", 340, 610, 150, 36);
        ViewHelper.Add<iGUILoadingIndicator>(window, "loadingIndicator1", 490, 610, 36, 36);
    }
}
