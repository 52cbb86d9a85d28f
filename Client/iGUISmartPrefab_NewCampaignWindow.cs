/*
 * Lists the campaigns from GameManager.Instance.Campaigns as toggle buttons in a scroll view and
 * shows the chosen campaign's name, preview image and description. The toggles behave as a radio
 * group: the scroll view's userData holds the currently pressed button, and the value-change
 * callback releases the previous one before it calls SetSelectedCampaign. SetSelectedCampaign is
 * the single place that updates _SelectedCampaign and the detail widgets. The Play button reads
 * that field and the difficulty group, then passes both to GameManager to load the campaign's
 * first scenario.
 */
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUISmartPrefab_NewCampaignWindow : MenuWindowBase
{
    [HideInInspector]
    public iGUIButton playBtn;
    [HideInInspector]
    public iGUILabel campaignNameLbl;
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
    public iGUIImage campaignPreviewImg;
    [HideInInspector]
    public iGUIStyleScrollview campaignsScrollView;
    [HideInInspector]
    public iGUIPanel campaignsPnl;
    [HideInInspector]
    public iGUILabel headerLbl;

    /// <summary>
    /// Null while no campaign is chosen; SetSelectedCampaign then disables the detail widgets and
    /// makes the Play button passive.
    /// </summary>
    private Campaign _SelectedCampaign;

    protected override void OnShow()
    {
        // Index 1 is the second option added in GetLocalizedData, which playBtn_Click turns into
        // difficulty level 2.
        skillLevelChkBxGrp.selectOption(1);
        GetCampaigns();
    }

    protected override void OnHide()
    {
        ClearCampaigns();
    }

    protected override void GetLocalizedData()
    {
        headerLbl.label.text = Language.Get("NEW_CAMPAIGN_HEADER");
        skillHeaderLbl.label.text = Language.Get("UI_GENERIC_DIFFICULTY_HEADER");
        descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");
        closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
        playBtn.label.text = Language.Get("GAMELOBBY_START_GAME");

        //Skill difficulty check group options
        skillLevelChkBxGrp.removeAll();
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_EASY"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_NORMAL"));
        skillLevelChkBxGrp.addOption(Language.Get("DIFFICULTY_SETTING_HARD"));
    }

    void GetCampaigns()
    {
        // Clearing also resets the selection to null and drops the old buttons, so the list is
        // rebuilt from scratch on each show.
        ClearCampaigns();

        foreach (Campaign campaign in GameManager.Instance.Campaigns)
        {
            iGUIToggleButton campaignButton = campaignsScrollView.addElement<iGUIToggleButton>();
            // Each button is 0.066 of the area's height.
            campaignButton.setPositionAndSize(new Rect(0, 0, 1.0f, 0.066f));

            string localizedCampaignName = campaign.Name.GetLocalized();
            string localizedCampaignDesc = campaign.Description.GetLocalized();

            Texture tex = Resources.Load(campaign.Icon) as Texture;
            campaignButton.label = new GUIContent(localizedCampaignName, tex, localizedCampaignDesc);
            campaignButton.userData = campaign;

            campaignButton.valueChangeCallback = onCampaignButtonValueChange;
            MenuUISoundManager.AddSound(campaignButton);

            if (campaign == _SelectedCampaign)
            {
                campaignButton.setValue(true);
            }

            // Grows the scrollable area with the item count but never below 1; for example, 10
            // items give 0.66, so it stays 1, while 20 items give 1.32.
            campaignsScrollView.areaHeight = Mathf.Max(1, campaignsScrollView.itemCount * 0.066f);
        }
    }

    void ClearCampaigns()
    {
        SetSelectedCampaign(null);
        campaignsScrollView.removeAll();
        campaignsScrollView.areaHeight = 1;
        // userData tracks the pressed radio button, so it must not keep pointing at a removed
        // button.
        campaignsScrollView.userData = null;
    }

    void SetSelectedCampaign(Campaign campaign)
    {
        _SelectedCampaign = campaign;
        campaignNameLbl.label = campaign != null ? new GUIContent(campaign.Name.GetLocalized()) : GUIContent.none;
        if (campaign != null)
        {
            campaignPreviewImg.image = Resources.Load(campaign.PreviewImage) as Texture;
        }

        campaignPreviewImg.setEnabled(campaign != null);
        skillHeaderLbl.setEnabled(campaign != null);
        skillLevelChkBxGrp.setEnabled(campaign != null);
        descHeaderLbl.setEnabled(campaign != null);
        descTextArea.setEnabled(campaign != null);
        // Play stays inactive until a campaign is selected.
        playBtn.passive = campaign == null;

        descTextArea.setValue(campaign != null ? campaign.Description.GetLocalized() : string.Empty);

        if (GameManager.IsDemo)
        {
            // In demo mode only the campaign with this Id can be started; any other selection
            // keeps Play passive and shows an explanatory tooltip.
            if (campaign != null && campaign.Id != "aw_nato")
            {
                playBtn.passive = true;
                playBtn.label.tooltip = Language.Get("DEMO_CAMPAIGN_NOT_AVAILABLE");
            }
            else
            {
                playBtn.label.tooltip = string.Empty;
            }
        }
    }

    void onCampaignButtonValueChange(iGUIElement caller)
    {
        iGUIToggleButton radioButton = (iGUIToggleButton)caller;

        // Only the switch to on is handled; unpressing is blocked by readOnly below.
        if (radioButton.value)
        {
            // disable previous radio button
            if (campaignsScrollView.userData != null &&
                campaignsScrollView.userData != radioButton)
            {
                iGUIToggleButton prevButton = (iGUIToggleButton)campaignsScrollView.userData;
                prevButton.value = false;
                prevButton.readOnly = false;
            }

            campaignsScrollView.userData = radioButton;
            // Read-only stops the user from toggling off the selected button and leaving nothing
            // selected.
            radioButton.readOnly = true;

            Campaign campaign = (Campaign)caller.userData;
            SetSelectedCampaign(campaign);
        }
    }

    public void playBtn_Click(iGUIButton caller)
    {
        if (_SelectedCampaign != null)
        {
            // The zero-based index becomes a one-based level: Easy is 1, Normal 2 and Hard 3.
            int difficultyLevel = skillLevelChkBxGrp.selectedIndex + 1;

            Campaign campaign = _SelectedCampaign;

            rootWindow.enabled = false;

            if (campaign.CampaignScenarios.Count > 0)
            {
                // The campaign always starts from its first scenario.
                var campaignScenario = campaign.CampaignScenarios[0];

                GameManager.Instance.LoadCampaign(campaign.Id, campaignScenario.ScenarioId, campaignScenario.GameScenarioPlayerId, difficultyLevel);
                GameManager.Instance.LoadMenuOrGameScene();
            }
        }
    }
}
