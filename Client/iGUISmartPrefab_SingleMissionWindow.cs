/*
 * A single-player mission picker. On show it builds one toggle for each skirmish-vs-AI scenario
 * that is not a tutorial, sorted by localized title, and records which scenario ids a human can
 * play under each alliance key, NATO or RUSSIA. Picking a scenario fills in the details and
 * settles on an alliance that can play it. Picking an alliance shows the first human-playable
 * player's description and objectives. Play needs both a scenario and a player; it starts a local
 * server and loads the scenario at the chosen difficulty.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUISmartPrefab_SingleMissionWindow : MenuWindowBase 
{
    #region Design-Time Data Members
    
    #pragma warning disable 0169
    
    [HideInInspector]
    public iGUIPanel descPanel;
    
    [HideInInspector]
    public iGUIPanel sideAndSkillPanel;
    
    [HideInInspector]
    public iGUIButton playBtn;
    
    [HideInInspector]
    public iGUILabel scenarioNameLbl;
    
    [HideInInspector]
    public iGUITextarea objTextArea;

    [HideInInspector]
    public iGUILabel objHeaderLbl;

    [HideInInspector]
    public iGUITextarea descTextArea;
    
    [HideInInspector]
    public iGUILabel descHeaderLbl;

    [HideInInspector]
    public iGUICheckboxGroup skillLevelChkBxGrp;

    [HideInInspector]
    public iGUIToggleButton allienceRussiaBtn;

    [HideInInspector]
    public iGUIToggleButton allienceNatoBtn;

    [HideInInspector]
    public iGUIContainer alliencesContainer;

    [HideInInspector]
    public iGUIImage scenarioPreviewImg;
    
    [HideInInspector]
    public iGUIStyleScrollview scenariosScrollView;

    [HideInInspector]
    public iGUIPanel scenariosPnl;
     
    [HideInInspector]
    public iGUILabel headerLbl;

    [HideInInspector]
    public iGUILabel allianceHeaderLbl;

    [HideInInspector]
    public iGUILabel skillHeaderLbl;

    #pragma warning restore 0169
    
    #endregion
    
    #region Data Members
    
    /// <summary>
    /// Maps an upper-cased alliance id to the scenario ids a human can play in that alliance;
    /// ClearScenarios creates only the NATO and RUSSIA keys. An id is added once per playable
    /// player, so it can repeat, but lookups only use Contains.
    /// </summary>
    private Dictionary<string, List<string>> _PlayableScenarios;
    private List<string> _PlayableAlliances;
    private GameScenario _SelectedGameScenario;
    /// <summary>
    /// Set only by SetSelectedAlliance; Play does nothing while it is null.
    /// </summary>
    private GameScenarioPlayer _SelectedGameScenarioPlayer;
    /// <summary>
    /// The upper-cased alliance key last chosen. It survives SetSelectedScenario(null), so the
    /// alliance picked on show or by the player is preferred for the next scenario if that alliance
    /// can play it.
    /// </summary>
    private string _SelectedAllianceId;
    
    #endregion
    
    #region Methods
    
    private void GetScenarios()
    {
        // Resets the selection, the alliance tables and the list before rebuilding, so repeated
        // shows do not stack buttons.
        ClearScenarios();

        List<string> scenarioNames = new List<string>();

        foreach (var gameScenario in GameManager.Instance.Scenarios)
        {
            if (gameScenario.IsSkirmishVsAi && !gameScenario.IsTutorial)
            {
                // In demo builds only these three scenario ids are listed; every other scenario is
                // skipped before any alliance data is recorded.
                if (GameManager.IsDemo && gameScenario.Id != "betapvp3" && gameScenario.Id != "c01s01" && gameScenario.Id != "c01s02")
                {
                    continue;
                }

                foreach (var gameAlliance in gameScenario.Alliences)
                {
                    foreach (var player in gameAlliance.ScenarioPlayers)
                    {
                        if (player.IsPlayableAsHuman)
                        {
                            // Alliance ids are compared upper-cased. An alliance other than the
                            // two keys is logged, and the scenario gets no entry for it, though
                            // its button is still added.
                            if (_PlayableScenarios.ContainsKey(gameAlliance.Id.ToUpper()))
                            {
                                _PlayableScenarios[gameAlliance.Id.ToUpper()].Add(gameScenario.Id);
                                
                                if (!_PlayableAlliances.Contains(gameAlliance.Id.ToUpper()))
                                {
                                    _PlayableAlliances.Add(gameAlliance.Id.ToUpper());
                                }
                            }
                            else
                            {
                                Debug.LogWarning("Unknown alliance: " + gameAlliance.Id.ToUpper());
                            }
                        }
                    }
                }

                var toggleButton = scenariosScrollView.addElement<iGUIToggleButton>();
                toggleButton.setPositionAndSize(new Rect(0.0f, 0.0f, 1.0f, 0.08f));
                var scenarioTitle = gameScenario.GameName.GetLocalized();
                var scenarioDescription = gameScenario.GameDescription.GetLocalized();
                toggleButton.label = new GUIContent(scenarioTitle, scenarioDescription);
                toggleButton.userData = gameScenario;
                toggleButton.valueChangeCallback = onScenarioButtonValueChange;
                scenarioNames.Add(scenarioTitle);

                MenuUISoundManager.AddSound(toggleButton);

                if (gameScenario == _SelectedGameScenario)
                {
                    toggleButton.setValue(true);
                }

                // Each row is 0.08 of the view, so the scroll area grows past 1.0 only beyond 12
                // rows: 5 rows give max(1, 0.4) = 1.0, and 20 rows give 1.6.
                scenariosScrollView.areaHeight = Mathf.Max(1.0f, scenariosScrollView.itemCount * 0.08f);
            }
        }

        // Buttons are added in scenario order and then reordered: each sorted title's button gets
        // its index as display order, so titles B, A, C give A order 0, B order 1 and C order 2.
        scenarioNames.Sort();

        for (int i = 0; i < scenarioNames.Count; i++)
        {
            var btn = System.Array.Find(scenariosScrollView.items, e => e is iGUIToggleButton && e.label.text == scenarioNames[i]);
            if (btn != null)
            {
                btn.setOrder(i);
            }
        }
    }
    
    private void ClearScenarios()
    {
        // Deselects first, which also releases the held toggle, before the buttons are removed.
        SetSelectedScenario(null);

        _PlayableScenarios = new Dictionary<string, List<string>>();
        _PlayableScenarios.Add("NATO", new List<string>());
        _PlayableScenarios.Add("RUSSIA", new List<string>());

        _PlayableAlliances = new List<string>();

        scenariosScrollView.removeAll();
        scenariosScrollView.areaHeight = 1.0f;
        scenariosScrollView.userData = null;
    }

    protected override void GetLocalizedData()
    {
        headerLbl.label.text = Language.Get("SINGLE_MISSION_HEADER");
        skillHeaderLbl.label.text = Language.Get("UI_GENERIC_DIFFICULTY_HEADER");
        objHeaderLbl.label.text = Language.Get("UI_GENERIC_OBJECTIVES_HEADER");
        descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");
        allianceHeaderLbl.label.text = Language.Get("UI_GENERIC_ALLIANCE_HEADER");

        // Options are rebuilt in this order, so selected index 0, 1 or 2 means easy, normal or
        // hard; playBtn_Click adds one to get skill level 1 to 3, e.g. Normal gives 2.
        skillLevelChkBxGrp.removeAll();
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_EASY"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_NORMAL"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_HARD"));

        closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
        playBtn.label.text = Language.Get("GAMELOBBY_START_GAME");
    }
    
    /// <summary>
    /// Alliance toggles act like radio buttons, with alliencesContainer.userData holding the one
    /// that is on. Turning a toggle on switches the previous one off and makes it clickable again.
    /// The new one becomes read-only, so it cannot be switched off directly, and turning a toggle
    /// off does nothing here.
    /// </summary>
    private void onAllianceButtonValueChange(iGUIElement caller)
    {
        var button = (iGUIToggleButton)caller;

        if (button.value)
        {
            if (alliencesContainer.userData != null && alliencesContainer.userData != button)
            {
                var other = (iGUIToggleButton)alliencesContainer.userData;
                other.value = false;
                other.readOnly = false;
            }
            alliencesContainer.userData = button;

            button.readOnly = true;

            string allianceId = (string)caller.userData;

            SetSelectedAlliance(allianceId);
        }
    }

    /// <summary>
    /// Uses the same radio scheme as the alliance toggles, with scenariosScrollView.userData
    /// holding the selected scenario button.
    /// </summary>
    private void onScenarioButtonValueChange(iGUIElement caller)
    {
        var button = (iGUIToggleButton)caller;

        if (button.value)
        {
            if (scenariosScrollView.userData != null && scenariosScrollView.userData != button)
            {
                var other = (iGUIToggleButton)scenariosScrollView.userData;
                other.value = false;
                other.readOnly = false;
            }
            scenariosScrollView.userData = button;

            button.readOnly = true;

            var gameScenario = (GameScenario)caller.userData;

            SetSelectedScenario(gameScenario);
        }
    }

    /// <summary>
    /// Passing null blanks the name, disables the detail controls and Play, and releases the
    /// selected toggle. A scenario enables them and then settles on an alliance that can play it.
    /// </summary>
    private void SetSelectedScenario(GameScenario scenario)
    {
        _SelectedGameScenario = scenario;
        
        scenarioNameLbl.label = scenario != null ? new GUIContent(scenario.GameName.GetLocalized()) : GUIContent.none;

        if (scenario != null)
        {
            scenarioPreviewImg.image = Resources.Load(scenario.PreviewImage) as Texture;
        }

        scenarioPreviewImg.setEnabled(scenario != null);
        allianceHeaderLbl.setEnabled(scenario != null);
        alliencesContainer.setEnabled(scenario != null);
        skillHeaderLbl.setEnabled(scenario != null);
        skillLevelChkBxGrp.setEnabled(scenario != null);
        descHeaderLbl.setEnabled(scenario != null);
        descTextArea.setEnabled(scenario != null);
        objHeaderLbl.setEnabled(scenario != null);
        objTextArea.setEnabled(scenario != null);
        allienceNatoBtn.setValue(false);
        allienceRussiaBtn.setValue(false);

        playBtn.passive = scenario == null;
        
        if (scenario != null)
        {
            List<string> allianceScenarios;
            // Keeps the current alliance if it lists this scenario; the null guard is needed
            // because TryGetValue rejects a null key. Otherwise the first dictionary entry that
            // lists the scenario is taken. If none does, the alliance is cleared, which leaves no
            // player, so Play has no effect.
            if (!_PlayableScenarios.TryGetValue(_SelectedAllianceId ?? string.Empty, out allianceScenarios) || !allianceScenarios.Contains(scenario.Id))
            {
                bool scenarioFound = false;

                foreach (KeyValuePair<string, List<string>> item in _PlayableScenarios)
                {
                    if (item.Value.Contains(scenario.Id))
                    {
                        _SelectedAllianceId = item.Key;
                        scenarioFound = true;
                        break;
                    }
                }

                if (!scenarioFound)
                {
                    SetSelectedAlliance(string.Empty);
                    Debug.LogWarning("No playable alliance found for scenario: " + scenario.Id);
                }
            }

            // Each alliance button is enabled only if that alliance can play the scenario, and is
            // switched on only if it is the chosen one; e.g. a scenario listed only under RUSSIA,
            // with NATO preferred, ends with NATO disabled and RUSSIA on.
            allienceNatoBtn.setEnabled(_PlayableScenarios["NATO"].Contains(scenario.Id));
            allienceNatoBtn.setValue(_SelectedAllianceId == "NATO");

            allienceRussiaBtn.setEnabled(_PlayableScenarios["RUSSIA"].Contains(scenario.Id));
            allienceRussiaBtn.setValue(_SelectedAllianceId == "RUSSIA");
        }
        else if (scenariosScrollView.userData != null)
        {
            // Clearing the selection also releases the scenario toggle held as the selected one.
            iGUIToggleButton activeScenarioBtn = (iGUIToggleButton)scenariosScrollView.userData;
            activeScenarioBtn.value = false;
            activeScenarioBtn.readOnly = false;
            scenariosScrollView.userData = null;
        }
    }

    /// <summary>
    /// Clears the shown player texts, then finds the alliance whose upper-cased id matches and
    /// takes its first human-playable player. An empty or unknown id leaves no player and empty
    /// texts.
    /// </summary>
    private void SetSelectedAlliance(string allianceId)
    {
        _SelectedAllianceId = allianceId;
        _SelectedGameScenarioPlayer = null;

        descTextArea.value = string.Empty;
        objTextArea.value = string.Empty;

        if (_SelectedGameScenario != null)
        {
            foreach (var alliance in _SelectedGameScenario.Alliences)
            {
                if (alliance.Id.ToUpper() == _SelectedAllianceId)
                {
                    foreach (var player in alliance.ScenarioPlayers)
                    {
                        if (player.IsPlayableAsHuman)
                        {
                            _SelectedGameScenarioPlayer = player;
                            descTextArea.setValue(player.GameDescription.GetLocalized());
                            objTextArea.setValue(player.GameObjectives.GetLocalized());
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }
    
    #endregion
    
    #region Event Handlers

    public void playBtn_Click(iGUIButton caller)
    {
        if (_SelectedGameScenario != null && _SelectedGameScenarioPlayer != null)
        {
            int skillLevel = skillLevelChkBxGrp.selectedIndex + 1;
            
            GameScenario gameScenario = _SelectedGameScenario;

            rootWindow.enabled = false;

            NetworkManager.Instance.StartServer(false);
            GameManager.Instance.LoadScenario
                (gameScenario, _SelectedGameScenarioPlayer.Id, skillLevel);
            GameManager.Instance.LoadMenuOrGameScene();
        }
    }

    protected override void OnShow()
    {
        scenarioNameLbl.label = GUIContent.none;
        descTextArea.value = string.Empty;
        objTextArea.value = string.Empty;
        allienceNatoBtn.userData = "NATO";
        allienceNatoBtn.valueChangeCallback = onAllianceButtonValueChange;
        allienceRussiaBtn.userData = "RUSSIA";
        allienceRussiaBtn.valueChangeCallback = onAllianceButtonValueChange;

        for(int i = 0; i < alliencesContainer.itemCount; i++)
        {
            var item = alliencesContainer.items[i] as iGUIToggleButton;
            if (item != null)
            {
                item.value = false;
            }
        }

        skillLevelChkBxGrp.selectOption(1);

        // Switches a random alliance toggle on as the starting preference, after all of them were
        // switched off above; items of the container are cast to toggle buttons.
        int btnIndex = UnityEngine.Random.Range(0, alliencesContainer.itemCount);
        var randomAllienceBtn = alliencesContainer.items[btnIndex] as iGUIToggleButton;
        randomAllienceBtn.setValue(true);

        // Scenarios are listed last, after the alliance preference and difficulty are set.
        GetScenarios();
    }

    protected override void OnHide()
    {
        ClearScenarios();
    }

    #endregion
}
