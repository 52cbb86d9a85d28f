/*
 * Reacts to connection loss during an active game and shows the mission briefing at game start. A
 * disconnect seen by a client that runs no local server opens a message box, and closing it quits
 * the game and reloads the menu or game scene. The briefing coroutine waits for the player's
 * scenario id, then looks that player up across the scenario's alliances. It shows a briefing box
 * if there is any text; otherwise, in single-player only, it starts the game directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData;
using UnityEngine;

public partial class iGUICode_Game : MonoBehaviour
{
    public enum FlightDeckQueueMode
    {
        Queue = 0,
        Deque = 1,
    }

    public enum GameView
    {
        SatelliteMap = 0,
        CoolView = 1,
    }

    private enum UnitEquipmentPanel
    {
        Weapons = 0,
        Specials = 1,
        Sensors = 2,
        main = 3,
    }

    private void OnConnectionStatusChanged(GameConstants.ConnectionStatusEnum status)
    {
        // Only a Disconnected status while the game is active matters; any other status, or a
        // disconnect outside GameActive, is ignored.
        if (status == GameConstants.ConnectionStatusEnum.Disconnected &&
            UnitySingleton<GameManager>.Instance.GameState == EClientGameState.GameActive) // Client is still connected, Server has disconnected (or this client is no longer receiving something)
        {
            // When this process is also running the server, no box is shown and nothing else
            // happens.
            if (!UnitySingleton<NetworkManager>.Instance.IsServerRunning)
            {
                iGUISmartPrefab_MessageBox.Create(Language.Get("GAME_DISCONNECTED"), Language.Get("GAME_DISCONNECTED_FROM_SERVER"), iGUISmartPrefab_MessageBox.EButtonType.OK, MessageBoxClosed_ExitToMenu);
            }
        }
    }

    /// <summary>
    /// The accepted flag is ignored, so any way of closing the box quits the game before the scene
    /// load.
    /// </summary>
    private void MessageBoxClosed_ExitToMenu(bool accepted)
    {
        UnitySingleton<GameManager>.Instance.QuitGame();
        UnitySingleton<GameManager>.Instance.LoadMenuOrGameScene();
    }

    private IEnumerator _ShowMissionBriefingBox()
    {
        if (UnitySingleton<GameManager>.Instance.CurrentScenario != null && UnitySingleton<GameManager>.Instance.PlayerInfo != null)
        {
            // wait until the player's ScenarioPlayerId is known
            while (string.IsNullOrEmpty(UnitySingleton<GameManager>.Instance.PlayerInfo.ScenarioPlayerId))
            {
                yield return null;
            }

            // find player with his ScenarioPlayerId in the current scenario
            GameScenarioPlayer player = null;
            foreach (GameScenarioAlliance allianece in UnitySingleton<GameManager>.Instance.CurrentScenario.Alliences)
            {
                foreach (GameScenarioPlayer ply in allianece.ScenarioPlayers)
                {
                    // The ids are compared without regard to case, and the first match wins.
                    if (ply.Id.ToUpper() == UnitySingleton<GameManager>.Instance.PlayerInfo.ScenarioPlayerId.ToUpper())
                    {
                        player = ply;
                        break;
                    }
                }
                // The inner break only leaves the player loop, so this check also stops the
                // alliance loop.
                if (player != null)
                    break;
            }

            string playerDesc = string.Empty;
            string playerObj = string.Empty;
            if (player != null)
            {
                playerDesc = player.GameDescription.GetLocalized();
                playerObj = player.GameObjectives.GetLocalized();
            }

            // One non-empty text is enough; for example, a description with empty objectives still
            // opens the box with an empty objectives section.
            if (!string.IsNullOrEmpty(playerDesc) || !string.IsNullOrEmpty(playerObj))
            {
                string msgTitle = UnitySingleton<GameManager>.Instance.CurrentScenario.GameName.GetLocalized();
                string msgTxt = String.Concat(Language.Get("GAME_MISSION_DESCRIPTION"), playerDesc,
                                              Language.Get("GAME_MISSION_OBJECTIVES"), playerObj);

                iGUISmartPrefab_MessageBox.Create(msgTitle, msgTxt,
                                                  iGUISmartPrefab_MessageBox.EButtonType.OK,
                                                  OnMissionBriefingClosed);
            }
            else
            {
                Debug.Log("No desc");
                // Multiplayer games are not started from here.
                if (!UnitySingleton<GameManager>.Instance.IsMultiplayer)
                {
                    UnitySingleton<NetworkManager>.Instance.StartGame();
                }
                objectivesTicker.ShowObjectives();
            }
            yield break;
        }

        // Reached when the scenario or player info is null; unlike the empty-text branch, the
        // objectives ticker is not shown.
        Debug.Log("No mission description to show");
        if (!UnitySingleton<GameManager>.Instance.IsMultiplayer)
        {
            UnitySingleton<NetworkManager>.Instance.StartGame();
        }
    }
}
