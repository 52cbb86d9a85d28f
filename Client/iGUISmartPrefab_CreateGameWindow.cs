/*
 * Lists the multiplayer, non-tutorial scenarios as toggle buttons, shows the chosen one's name,
 * preview, description and alliance flags, and starts a game from it. Showing the window builds
 * the list, while hiding or closing it clears the selection. The scroll view's userData holds the
 * button that is currently on, so only one toggle stays pressed. Creating a game either asks Steam
 * for a lobby and finishes in OnSteamLobbyCreated, or, with no Steam instance, starts a local
 * server that loads and broadcasts the scenario. Both paths then hide this window and open the
 * game lobby window.
 */
using UnityEngine;

public class iGUISmartPrefab_CreateGameWindow : MenuWindowBase {
    [HideInInspector]
    public iGUI.iGUILoadingIndicator loadingIndicator;
    [HideInInspector]
    public iGUI.iGUILabel headerLbl;
    [HideInInspector]
    public iGUI.iGUILabel pg1HeaderLbl;
    [HideInInspector]
    public iGUI.iGUIPanel scenariosPnl;
    [HideInInspector]
    public iGUIStyleScrollview scenariosScrollView;
    [HideInInspector]
    public iGUI.iGUIImage scenarioPreviewImg;
    [HideInInspector]
    public iGUI.iGUIPanel descPanel;
    [HideInInspector]
    public iGUI.iGUILabel descHeaderLbl;
    [HideInInspector]
    public iGUI.iGUITextarea descTextArea;
    [HideInInspector]
    public iGUI.iGUILabel alliancesHeaderLbl;
    [HideInInspector]
    public iGUI.iGUIContainer alliancesContainer;
    [HideInInspector]
    public iGUI.iGUIImage allianceNatoImg;
    [HideInInspector]
    public iGUI.iGUIImage allianceRussiaImg;
    [HideInInspector]
    public iGUI.iGUILabel scenarioNameLbl;
    [HideInInspector]
    public iGUI.iGUIButton createGameBtn;

    /// <summary>
    /// Scenario picked in the list, or null. createGameBtn is passive while it is null, and both
    /// create paths read its Id.
    /// </summary>
    private RALRENOR.NavalWar.NWComms.Entities.GameScenario _SelectedGameScenario;

    #region Steam Callbacks
    private CCallback<LobbyCreated_t> _steamCallResultLobbyCreated;
    #endregion

    protected override void Start() {
        base.Start();

        if (UnitySingleton<SteamAPI>.Instance != null) {
            // Registered only when a Steam instance exists; without it createGameBtn_Click never
            // asks for a lobby, so this callback is not needed.
            _steamCallResultLobbyCreated = new CCallback<LobbyCreated_t>(OnSteamLobbyCreated);
        }
    }

    protected override void GetLocalizedData() {
        pg1HeaderLbl.label.text = Language.Get("CREATE_GAME_HEADER");
        descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");
        alliancesHeaderLbl.label.text = Language.Get("UI_GENERIC_ALLIANCE_HEADER");
        
        closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
        createGameBtn.label.text = Language.Get("GAMELOBBY_CREATE_GAME");
    }

    /// <summary>
    /// Rebuilds the buttons from the game manager's scenarios, then orders them alphabetically by
    /// their localized name.
    /// </summary>
    private void GetScenarios() {
        ClearScenarios();
        var el = new System.Collections.Generic.List<string>();
        foreach (var scenario in UnitySingleton<GameManager>.Instance.Scenarios) {
            if (scenario.IsMultiplayer
                && !scenario.IsTutorial) {
                // Demo builds offer only the scenario with this one Id.
                if (GameManager.IsDemo
                        && scenario.Id != "betapvp3")
                    continue;
                
                var btn = scenariosScrollView.addElement<iGUIToggleButton>();
                // Height is a fraction of the view; the scroll area grows past 1 only once the
                // buttons need it: 18 buttons give 0.99, which stays 1, while 19 give 1.045.
                btn.setPositionAndSize(new Rect(0, 0, 1, 55.0f / 1000.0f));
                var name = scenario.GameName.GetLocalized();
                btn.label = new GUIContent(name);
                btn.userData = scenario;
                btn.valueChangeCallback = OnScenarioButtonValueChange;
                el.Add(name);

                MenuUISoundManager.AddSound(btn);

                if (scenario == _SelectedGameScenario)
                    btn.setValue(true);
                scenariosScrollView.areaHeight = Mathf.Max(
                    1,
                    scenariosScrollView.itemCount * (55.0f / 1000.0f)
                );
            }
        }
        // Buttons are added in source order; sorting the names and looking each button up by its
        // label text gives them their alphabetical order.
        el.Sort();
        for (int i = 0; i < el.Count; ++i) 
        {
            var eleme = System.Array.Find(
                scenariosScrollView.items, 
                (e) => { return e.label.text == el[i]; }
            );
            if (eleme != null)
                eleme.setOrder(i);
        }
    }

    /// <summary>
    /// Deselecting first also turns off the pressed button and clears the userData it is kept in,
    /// before the buttons are removed.
    /// </summary>
    private void ClearScenarios() {
        SetSelectedScenario(null);
        scenariosScrollView.removeAll();
        scenariosScrollView.areaHeight = 1;
        scenariosScrollView.userData = null;
    }

    /// <summary>
    /// Only a button turning on is handled. The previous button is released, and the new one is
    /// made read-only so that clicking it again cannot leave no scenario selected.
    /// </summary>
    private void OnScenarioButtonValueChange(iGUI.iGUIElement caller) {
        var btn = (iGUIToggleButton)caller;
        if (btn.value) {
            if (scenariosScrollView.userData != null
                    && scenariosScrollView.userData != btn) {
                var previousBtn = (iGUIToggleButton)scenariosScrollView.userData;
                previousBtn.value = false;
                previousBtn.readOnly = false;
            }
            scenariosScrollView.userData = btn;
            btn.readOnly = true;
            var scenario = (RALRENOR.NavalWar.NWComms.Entities.GameScenario)caller.userData;
            SetSelectedScenario(scenario);
        }
    }

    /// <summary>
    /// Shows or hides the detail panel for a scenario; null hides it and disables createGameBtn.
    /// </summary>
    private void SetSelectedScenario(RALRENOR.NavalWar.NWComms.Entities.GameScenario scenario) {
        _SelectedGameScenario = scenario;

        scenarioNameLbl.label = (scenario != null)
            ? new GUIContent(scenario.GameName.GetLocalized())
            : GUIContent.none;
        if (scenario != null)
            scenarioPreviewImg.image = Resources.Load(scenario.PreviewImage) as Texture;
        scenarioPreviewImg.setEnabled(scenario != null);
        descHeaderLbl.setEnabled(scenario != null);
        descTextArea.setEnabled(scenario != null);
        alliancesHeaderLbl.setEnabled(scenario != null);
        alliancesContainer.setEnabled(scenario != null);
        // Both flags start off and are turned on per alliance, matched case-insensitively through
        // ToUpper; other alliance ids show no flag.
        allianceNatoImg.setEnabled(false);
        allianceRussiaImg.setEnabled(false);

        createGameBtn.passive = (scenario == null);

        if (scenario != null) {
            descTextArea.setValue(scenario.GameDescription.GetLocalized());
            foreach (var a in scenario.Alliences) {
                if (string.IsNullOrEmpty(a.Id)) continue;
                if (a.Id.ToUpper() == "NATO") allianceNatoImg.setEnabled(true);
                else if (a.Id.ToUpper() == "RUSSIA") allianceRussiaImg.setEnabled(true);
            }
        } else {
            // Clearing the selection also releases the pressed toggle, so the list and the details
            // stay in step.
            if (scenariosScrollView.userData != null) {
                var btn = (iGUIToggleButton)scenariosScrollView.userData;
                btn.value = false;
                btn.readOnly = false;
                scenariosScrollView.userData = null;
            }
        }
    }

    /// <summary>
    /// Selection is dropped before the base class closes the window.
    /// </summary>
    public override void closeBtn_Click(iGUI.iGUIButton caller) {
        _SelectedGameScenario = null;
        base.closeBtn_Click(caller);
    }

    public override void closeXBtn_Click(iGUI.iGUIButton caller) {
        _SelectedGameScenario = null;
        base.closeXBtn_Click(caller);
    }

    protected override void OnShow() {
        ShowLoadingIndicator(false);
        GetScenarios();
    }

    protected override void OnHide() {
        _SelectedGameScenario = null;
        ClearScenarios();
    }

    public void createGameBtn_Click(iGUI.iGUIButton caller) {
        if (UnitySingleton<SteamAPI>.Instance != null) {
            // The loading indicator disables the close and create buttons until
            // OnSteamLobbyCreated answers. The lobby is public with room for two members.
            ShowLoadingIndicator(true);
            UnitySingleton<GameManager>.Instance.GameState = EClientGameState.CreatingLobby;
            UnitySingleton<SteamAPI>.Instance.CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
        } else {
            // Without Steam, a local server is started, loads the selected scenario and broadcasts
            // it, and the lobby window opens at once.
            UnitySingleton<NetworkManager>.Instance.StartServer(false);
            UnitySingleton<NetworkManager>.Instance.LoadScenario(_SelectedGameScenario.Id);
            UnitySingleton<NetworkManager>.Instance.StartBroadcasting();
            Hide();
            var window = iGUISmartPrefab_GameLobbyWindow.Instance;
            window.Show(this);
        }
    }

    /// <summary>
    /// On success the lobby is named after the local Steam persona and stores the scenario Id under
    /// "levelid" for the lobby. On failure the result code is shown and the buttons are re-enabled.
    /// </summary>
    private void OnSteamLobbyCreated(LobbyCreated_t callback) {
        if (callback.m_eResult == EResult.k_EResultOK) {
            var lobby = new SteamLobby(callback.m_ulSteamIDLobby) {
                Name = string.Format("{0}'s lobby", SteamMono.SteamFriends().GetPersonaName())
            };
            lobby.SetData("levelid", _SelectedGameScenario.Id);
            Hide();
            var window = iGUISmartPrefab_GameLobbyWindow.Instance;
            window.Show(this);
        } else {
            iGUISmartPrefab_MessageBox.Create(
                Language.Get("STEAM_ERROR"), 
                string.Format("{0}({1})", Language.Get("STEAM_FAILED_TO_CREATE_LOBBY"), callback.m_eResult)
            );
            ShowLoadingIndicator(false);
        }
    }

    /// <summary>
    /// The indicator and the three buttons are always in opposite states.
    /// </summary>
    private void ShowLoadingIndicator(bool show) {
        loadingIndicator.setEnabled(show);
        closeBtn.setEnabled(!show);
        closeXBtn.setEnabled(!show);
        createGameBtn.setEnabled(!show);
    }

}
