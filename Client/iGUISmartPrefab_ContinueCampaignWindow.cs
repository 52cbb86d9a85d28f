/*
 * Menu window for continuing a campaign. It lists the campaigns the local user has played, then
 * the scenarios of the chosen campaign up to the first unplayed one, shows the details of the
 * chosen scenario and starts it at the chosen difficulty. Selection flows from a campaign toggle
 * into SetSelectedCampaign, which rebuilds the scenario list, and from a scenario toggle into
 * SetSelectedScenario, which fills the detail panel. Each scroll view's userData holds its
 * currently pressed toggle, so the toggles act as a radio group. OnShow builds the lists and
 * OnHide clears them.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class iGUISmartPrefab_ContinueCampaignWindow : MenuWindowBase
{
    [HideInInspector]
    public iGUIButton playBtn;
    [HideInInspector]
    public iGUILabel scenarioNameLbl;
    [HideInInspector]
    public iGUILabel objHeaderLbl;
    [HideInInspector]
    public iGUITextarea objTextArea;
    [HideInInspector]
    public iGUITextarea descTextArea;
    [HideInInspector]
    public iGUILabel descHeaderLbl;
    [HideInInspector]
    public iGUIPanel descPanel;
    [HideInInspector]
    public iGUICheckboxGroup skillLevelChkBxGrp;
    [HideInInspector]
    public iGUILabel skillHeaderLbl;
    [HideInInspector]
    public iGUIPanel sideAndSkillPanel;
    [HideInInspector]
    public iGUIImage scenarioPreviewImg;
    [HideInInspector]
    public iGUIStyleScrollview scenariosScrollView;
    [HideInInspector]
    public iGUIPanel scenariosPnl;
    [HideInInspector]
    public iGUIStyleScrollview campaignsScrollView;
    [HideInInspector]
    public iGUIPanel campaignsPnl;
    [HideInInspector]
    public iGUILabel headerLbl;
    
    /// <summary>
    /// The current selection, read by playBtn_Click. Both must be non-null before a game can start.
    /// </summary>
    private Campaign _SelectedCampaign = null;
    private CampaignScenario _SelectedCampaignScenario = null;

    protected override void OnShow()
    {
        // Index 1 is the second option added in GetLocalizedData, which is normal difficulty.
        skillLevelChkBxGrp.selectOption(1);
        GetCampaigns();
    }

    protected override void OnHide()
    {
        ClearCampaigns();
    }

    protected override void GetLocalizedData()
    {
        headerLbl.label.text = Language.Get("CONTINUE_CAMPAIGN_HEADER");

        skillHeaderLbl.label.text = Language.Get("UI_GENERIC_DIFFICULTY_HEADER");

        descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");

        objHeaderLbl.label.text = Language.Get("UI_GENERIC_OBJECTIVES_HEADER");

        closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
        playBtn.label.text = Language.Get("GAMELOBBY_START_GAME");

        // The options are cleared first, so localizing again does not add a second set.
        skillLevelChkBxGrp.removeAll();
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_EASY"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_NORMAL"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_HARD"));
    }

    /// <summary>
    /// Rebuilds the campaign list from the user's played scenarios. If there is no local user, the
    /// window closes instead.
    /// </summary>
    private void GetCampaigns()
    {
        ClearCampaigns();

        User user = UnitySingleton<GameManager>.Instance.GetLocalUser();

        if (user != null)
        {
            // The set removes duplicate ids, so a campaign with several played scenarios gets only
            // one button.
            HashSet<string> campaignIds = new HashSet<string>();

            foreach (UserPlayedScenario scenario in user.UserPlayedScenarios)
            {
                campaignIds.Add(scenario.CampaignId);
            }

            foreach (string campaignId in campaignIds)
            {
                Campaign campaign = UnitySingleton<GameManager>.Instance.GetCampaign(campaignId);

                iGUIToggleButton campaignButton = campaignsScrollView.addElement<iGUIToggleButton>();
                campaignButton.setPositionAndSize(new Rect(0, 0, 1, 0.21f));

                string label = campaign.Name.GetLocalized();
                string tooltip = campaign.Description.GetLocalized();
                Texture icon = Resources.Load(campaign.Icon) as Texture;

                campaignButton.label = new GUIContent(label, icon, tooltip);

                campaignButton.userData = campaign;

                campaignButton.valueChangeCallback = onCampaignButtonValueChange;

                MenuUISoundManager.AddSound(campaignButton);

                if (campaign == _SelectedCampaign)
                {
                    campaignButton.setValue(true);
                }
            }
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// Clears the selection first, which also empties the scenario list, then drops the campaign
    /// buttons and the record of the pressed one.
    /// </summary>
    private void ClearCampaigns()
    {
        SetSelectedCampaign(null);

        campaignsScrollView.removeAll();
        campaignsScrollView.areaHeight = 1;
        campaignsScrollView.userData = null;
    }

    /// <summary>
    /// Always empties the scenario list and forgets its pressed button before rebuilding. A null
    /// campaign instead clears the scenario details, unless there is no local user.
    /// </summary>
    private void SetSelectedCampaign(Campaign campaign)
    {
        _SelectedCampaign = campaign;

        scenariosScrollView.removeAll();
        scenariosScrollView.areaHeight = 1;
        scenariosScrollView.userData = null;

        User user = UnitySingleton<GameManager>.Instance.GetLocalUser();

        if (user == null)
        {
            Debug.LogError("No local user found");
            return;
        }
        
        if (_SelectedCampaign != null)
        {
            foreach (CampaignScenario campaignScenario in _SelectedCampaign.CampaignScenarios)
            {
                // A scenario counts as reached when the user has a played record for this campaign
                // and scenario id.
                bool enabled = user.UserPlayedScenarios.Find(s => s.CampaignId == _SelectedCampaign.Id && s.ScenarioId == campaignScenario.ScenarioId) != null;

                GameScenario scenario = UnitySingleton<GameManager>.Instance.GetScenario(campaignScenario.ScenarioId);
                if (scenario != null)
                {
                    iGUIToggleButton scenarioButton = scenariosScrollView.addElement<iGUIToggleButton>();
                    scenarioButton.setPositionAndSize(new Rect(0, 0, 1, 0.12f));

                    string label = scenario.GameName.GetLocalized();
                    string tooltip = scenario.GameDescription.GetLocalized();

                    scenarioButton.label = new GUIContent(label, tooltip);

                    scenarioButton.userData = campaignScenario;

                    scenarioButton.valueChangeCallback = onScenarioButtonValueChange;

                    MenuUISoundManager.AddSound(scenarioButton);

                    if (campaignScenario == _SelectedCampaignScenario)
                    {
                        scenarioButton.setValue(true);
                        scenariosScrollView.scrollPosition.y = scenarioButton.rect.y;
                    }

                    // Scenarios are added in campaign order, and the loop stops after adding the
                    // first unreached one. With A, B and C where only A was played, A and B are
                    // listed. A scenario with no GameScenario is skipped and does not stop the
                    // loop.
                    if (!enabled)
                        break;
                }
            }

            // Afterwards the last listed button, which is the furthest reachable scenario, is
            // switched on and scrolled into view.
            if (scenariosScrollView.itemCount > 0)
            {
                iGUIToggleButton scenarioButton = scenariosScrollView.items[scenariosScrollView.itemCount-1] as iGUIToggleButton;
                if (scenarioButton != null)
                {
                    scenarioButton.setValue(true);
                    scenariosScrollView.scrollPosition.y = scenarioButton.rect.y;
                }
            }
        }
        else
        {
            SetSelectedScenario(null);
        }
    }

    /// <summary>
    /// A null scenario hides the difficulty, description and objective widgets. The preview image
    /// is shown only when the GameScenario is found.
    /// </summary>
    private void SetSelectedScenario(CampaignScenario campaignScenario)
    {
        _SelectedCampaignScenario = campaignScenario;

        GameScenario scenario = campaignScenario != null ? UnitySingleton<GameManager>.Instance.GetScenario(campaignScenario.ScenarioId) : null;

        scenarioNameLbl.label = scenario != null ? new GUIContent(scenario.GameName.GetLocalized()) : GUIContent.none;

        if (scenario != null)
        {
            scenarioPreviewImg.image = Resources.Load(scenario.PreviewImage) as Texture;
        }
        scenarioPreviewImg.setEnabled(scenario != null);
        skillHeaderLbl.setEnabled(campaignScenario != null);
        skillLevelChkBxGrp.setEnabled(campaignScenario != null);
        descHeaderLbl.setEnabled(campaignScenario != null);
        descTextArea.setEnabled(campaignScenario != null);
        objHeaderLbl.setEnabled(campaignScenario != null);
        objTextArea.setEnabled(campaignScenario != null);

        if (campaignScenario != null && scenario != null)
        {
            bool found = false;
            // Finds the scenario player whose id matches GameScenarioPlayerId, ignoring case by
            // upper-casing both sides. The flag exits both loops at the first match. With no
            // match, the text areas keep their previous text.
            foreach (GameScenarioAlliance alliance in scenario.Alliences)
            {
                foreach (GameScenarioPlayer scenarioPlayer in alliance.ScenarioPlayers)
                {
                    if (scenarioPlayer.Id.ToUpper() == campaignScenario.GameScenarioPlayerId.ToUpper())
                    {
                        descTextArea.setValue(scenarioPlayer.GameDescription.GetLocalized());
                        objTextArea.setValue(scenarioPlayer.GameObjectives.GetLocalized());
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
        }
    }

    /// <summary>
    /// Only a switch to on is handled. The previous toggle is turned off and made clickable again,
    /// and the new one becomes read-only, so clicking it cannot switch it off and one campaign
    /// always stays selected.
    /// </summary>
    private void onCampaignButtonValueChange(iGUIElement caller)
    {
        iGUIToggleButton button = (iGUIToggleButton)caller;
        if (button.value)
        {
            if (campaignsScrollView.userData != null && campaignsScrollView.userData != button)
            {
                iGUIToggleButton oldButton = (iGUIToggleButton)campaignsScrollView.userData;
                oldButton.value = false;
                oldButton.readOnly = false;
            }
            campaignsScrollView.userData = button;

            button.readOnly = true;

            Campaign campaign = (Campaign)caller.userData;

            SetSelectedCampaign(campaign);
        }
    }

    /// <summary>
    /// Follows the same radio-group pattern as the campaign toggles, using the scenario list's
    /// userData.
    /// </summary>
    private void onScenarioButtonValueChange(iGUIElement caller)
    {
        iGUIToggleButton button = (iGUIToggleButton)caller;
        if (button.value)
        {
            if (scenariosScrollView.userData != null && scenariosScrollView.userData != button)
            {
                iGUIToggleButton oldButton = (iGUIToggleButton)scenariosScrollView.userData;
                oldButton.value = false;
                oldButton.readOnly = false;
            }
            scenariosScrollView.userData = button;

            button.readOnly = true;

            CampaignScenario campaignScenario = (CampaignScenario)caller.userData;

            SetSelectedScenario(campaignScenario);
        }
    }

    public void playBtn_Click(iGUIButton caller)
    {
        if (_SelectedCampaign != null && _SelectedCampaignScenario != null)
        {
            // Checkbox indices 0 to 2 map to difficulty 1 to 3, so the default of normal sends 2.
            int difficulty = this.skillLevelChkBxGrp.selectedIndex + 1;

            string campaignId = _SelectedCampaign.Id;

            // The root window is disabled before the campaign and scene loads start.
            rootWindow.enabled = false;

            UnitySingleton<GameManager>.Instance.LoadCampaign(campaignId, _SelectedCampaignScenario.ScenarioId, _SelectedCampaignScenario.GameScenarioPlayerId, difficulty);
            UnitySingleton<GameManager>.Instance.LoadMenuOrGameScene();
        }
    }
}
