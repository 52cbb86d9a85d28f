/*
 * A tutorial picker that lists every tutorial scenario as a toggle, sorted by localized title.
 * Choosing one shows its name and preview, along with the description and objectives of the first
 * human-playable player found across its alliances. Play loads the chosen scenario on a local
 * server with no player or difficulty given. Hiding the window clears the list and the selection.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUISmartPrefab_TutorialWindow : MenuWindowBase 
{
    #region Design-Time Data Members
    
    #pragma warning disable 0169
    
    [HideInInspector]
    public iGUIPanel descPanel;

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
    public iGUIImage scenarioPreviewImg;
    
    [HideInInspector]
    public iGUIStyleScrollview scenariosScrollView;

    [HideInInspector]
    public iGUIPanel scenariosPnl;
     
    [HideInInspector]
    public iGUILabel headerLbl;

    #pragma warning restore 0169
    
    #endregion
    
    #region Data Members
    
    /// <summary>
    /// The selected tutorial, or null; it is set only through SetSelectedScenario and checked by
    /// Play.
    /// </summary>
    private GameScenario _SelectedGameScenario;
    
    #endregion
    
    #region Methods
    
    /// <summary>
    /// Builds the list the same way as the single-mission window, without the alliance bookkeeping.
    /// Rows of height 0.08 grow the scroll area past 1.0 only beyond 12 tutorials, and the buttons
    /// are then ordered by sorted title.
    /// </summary>
    private void GetScenarios()
    {
        ClearScenarios();

        List<string> scenarioNames = new List<string>();

        foreach (var gameScenario in GameManager.Instance.Scenarios)
        {
            if (gameScenario.IsTutorial)
            {
                var toggleButton = scenariosScrollView.addElement<iGUIToggleButton>();
                toggleButton.setPositionAndSize(new Rect(0.0f, 0.0f, 1.0f, 0.08f));
                string scenarioTitle = gameScenario.GameName.GetLocalized();
                string scenarioDescription = gameScenario.GameDescription.GetLocalized();
                toggleButton.label = new GUIContent(scenarioTitle, scenarioDescription);
                toggleButton.userData = gameScenario;
                toggleButton.valueChangeCallback = onScenarioButtonValueChange;
                scenarioNames.Add(scenarioTitle);

                MenuUISoundManager.AddSound(toggleButton);

                if (gameScenario == _SelectedGameScenario)
                {
                    toggleButton.setValue(true);
                }

                scenariosScrollView.areaHeight = Mathf.Max(1.0f, scenariosScrollView.itemCount * 0.08f);
            }
        }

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
    
    /// <summary>
    /// Deselecting first releases the held toggle before all buttons are removed.
    /// </summary>
    private void ClearScenarios()
    {
        SetSelectedScenario(null);

        scenariosScrollView.removeAll();
        scenariosScrollView.areaHeight = 1.0f;
        scenariosScrollView.userData = null;
    }

    protected override void GetLocalizedData()
    {
        headerLbl.label.text = Language.Get("TUTORIAL_HEADER");
        objHeaderLbl.label.text = Language.Get("UI_GENERIC_OBJECTIVES_HEADER");
        descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");

        closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
        playBtn.label.text = Language.Get("GAMELOBBY_START_GAME");
    }
    
    /// <summary>
    /// Radio behaviour: scenariosScrollView.userData holds the selected toggle. Selecting a new one
    /// switches the previous one off and makes it clickable, and the new one becomes read-only.
    /// Switching a toggle off does nothing here.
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
    /// Null blanks the name, disables the preview and text controls and makes Play passive. The
    /// text areas are refilled only for a non-null scenario with a playable player, so otherwise
    /// they keep their last text.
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

        descHeaderLbl.setEnabled(scenario != null);
        descTextArea.setEnabled(scenario != null);
        objHeaderLbl.setEnabled(scenario != null);
        objTextArea.setEnabled(scenario != null);
        
        playBtn.passive = scenario == null;

        if (_SelectedGameScenario != null)
        {
            GameScenarioPlayer pl = null;

            // Scans alliances in order and stops at the first human-playable player; if there is
            // none, the texts are left as they were.
            foreach (var alliance in _SelectedGameScenario.Alliences)
            {
                foreach (var player in alliance.ScenarioPlayers)
                {
                    if (player.IsPlayableAsHuman)
                    {
                        pl = player;
                        break;
                    }
                }

                if (pl != null)
                {
                    break;
                }
            }

            if (pl != null)
            {
                descTextArea.setValue(pl.GameDescription.GetLocalized());
                objTextArea.setValue(pl.GameObjectives.GetLocalized());
            }
        }
    }
    
    #endregion
    
    #region Event Handlers

    public void playBtn_Click(iGUIButton caller)
    {
        // Unlike the single-mission window, only a scenario is needed here; LoadScenario is called
        // with the scenario alone.
        if (_SelectedGameScenario != null)
        {
            var gameScenario = _SelectedGameScenario;

            rootWindow.enabled = false;

            NetworkManager.Instance.StartServer(false);
            GameManager.Instance.LoadScenario(gameScenario);
            GameManager.Instance.LoadMenuOrGameScene();
        }
    }

    protected override void OnShow()
    {
        // Blanks the detail texts here, because the SetSelectedScenario(null) reached through
        // GetScenarios does not clear them.
        scenarioNameLbl.label = GUIContent.none;
        descTextArea.value = string.Empty;
        objTextArea.value = string.Empty;

        GetScenarios();
    }

    protected override void OnHide()
    {
        // Leaves the list empty and nothing selected until the next show.
        ClearScenarios();
    }
    
    #endregion
}
