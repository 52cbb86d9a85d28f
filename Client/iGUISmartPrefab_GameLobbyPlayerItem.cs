/*
 * Shows one player row in the game lobby, with the player's name, a highlight on the local user's
 * row, and a dropdown for picking a human-playable scenario player. The dropdown's userData holds
 * the scenario player ids in option order, and one more option, "random", is always last and maps
 * to an empty string. UpdateAllianceList rebuilds the options and keeps the earlier pick, while
 * SetSelectedScenarioPlayer and GetSelectedScenarioPlayer convert between ids and option indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class iGUISmartPrefab_GameLobbyPlayerItem : MonoBehaviour 
{
    [HideInInspector]
    public iGUI.iGUIImage playerImage;
    [HideInInspector]
    public iGUI.iGUILabel playerNameLbl;
    [HideInInspector]
    public iGUI.iGUIDropDownList allianceSelectDrpDwnLst;
    [HideInInspector]
    public iGUIPanelClickable rootPanel;

    /// <summary>
    /// Compared with the local user id to decide the row's highlight and whether its dropdown can
    /// be edited.
    /// </summary>
    public string PlayerId
    {
        get;
        private set;
    }

    public void playerImage_Init(iGUI.iGUIImage caller)
    {
        caller.image = null;
    }

    public void playerNameLbl_Init(iGUI.iGUILabel caller)
    {
        caller.label = GUIContent.none;
    }

    public void allianceSelectDrpDwnLst_Init(iGUI.iGUIDropDownList caller)
    {
        UpdateAllianceList(null);
        // The last option is "random".
        caller.selectedIndex = caller.options.Count - 1;
    }

    public void SetSelectedScenarioPlayer(string scenarioPlayerId)
    {
        // A null id throws here, because Trim runs before the empty check.
        scenarioPlayerId = scenarioPlayerId.Trim();
        if (string.IsNullOrEmpty(scenarioPlayerId))
        {
            allianceSelectDrpDwnLst.selectedIndex = allianceSelectDrpDwnLst.options.Count - 1;
        }
        else
        {
            var list = allianceSelectDrpDwnLst.userData as List<string>;
            if (list != null && list.Count > 0)
            {
                // An id that is not offered falls back to "random".
                var ind = list.FindIndex((s) => { return s == scenarioPlayerId; });
                if (ind < 0)
                    ind = allianceSelectDrpDwnLst.options.Count - 1;
                allianceSelectDrpDwnLst.selectedIndex = ind;
            }
            else {
                Debug.LogError("No scenario players list");
            }
        }
    }

    public string GetSelectedScenarioPlayer()
    {
        // "Random" gives an empty string; any other index reads the id list, whose order matches
        // the options.
        if (allianceSelectDrpDwnLst.selectedIndex != allianceSelectDrpDwnLst.options.Count - 1)
        {
            var list = allianceSelectDrpDwnLst.userData as List<string>;
            if (list != null)
            {
                return list[allianceSelectDrpDwnLst.selectedIndex];
            }
        }
        return string.Empty;
    }

    public void UpdateAllianceList(List<string> scenarioPlayersToIgnore)
    {
        // The earlier pick is kept so it is selected again if it is still offered. For example,
        // list [A, B] with B picked, then A ignored: the new list is [B], B is at index 0 and
        // "random" at 1.
        var prevId = string.Empty;

        var _pl_list = allianceSelectDrpDwnLst.userData as List<string>;
        if (_pl_list != null
                && allianceSelectDrpDwnLst.selectedIndex != allianceSelectDrpDwnLst.options.Count - 1
                ) {
            prevId = _pl_list[allianceSelectDrpDwnLst.selectedIndex];
        }

        allianceSelectDrpDwnLst.removeAll();

        var scenario = UnitySingleton<GameManager>.Instance.CurrentScenario;
        if (scenario != null)
        {
            _pl_list = new List<string>();
            foreach (var a in scenario.Alliences)
            {
                foreach (var ap in a.ScenarioPlayers)
                {
                    if (ap.IsPlayableAsHuman)
                    {
                        if (scenarioPlayersToIgnore != null)
                        {
                            if (scenarioPlayersToIgnore.Contains(ap.Id)) continue;
                        }
                        // A scenario player that appears in several alliances is listed once.
                        if (!_pl_list.Contains(ap.Id))
                        {
                            _pl_list.Add(ap.Id);
                        }
                    }
                }
            }
            foreach (var plid in _pl_list)
            {
                allianceSelectDrpDwnLst.addOption(Language.Get("UI_ALLIANCE_" + plid.ToUpper()));
                if (plid == prevId) allianceSelectDrpDwnLst.selectedIndex = allianceSelectDrpDwnLst.options.Count - 1;
            }
            allianceSelectDrpDwnLst.userData = _pl_list;
        }

        allianceSelectDrpDwnLst.addOption(Language.Get("UI_GENERIC_RANDOM"));
    }

    public void SetPlayerInfo(RALRENOR.NavalWar.NWComms.Entities.PlayerInfo player)
    {
        PlayerId = player.Id;
        playerNameLbl.label = new GUIContent(player.Name);

        rootPanel.setHightlighted(PlayerId == UnitySingleton<GameManager>.Instance.GetLocalUserId());
    }

    public void SetSteamUser(CSteamID steamId)
    {
        PlayerId = steamId.ConvertToUint64().ToString();
        playerNameLbl.label = new GUIContent(UnitySingleton<SteamAPI>.Instance.GetFriendPersonaName(steamId));

        rootPanel.setHightlighted(PlayerId == UnitySingleton<GameManager>.Instance.GetLocalUserId());
        // Only the local user's own row can change its choice.
        allianceSelectDrpDwnLst.passive = (PlayerId != UnitySingleton<GameManager>.Instance.GetLocalUserId());
    }
}
