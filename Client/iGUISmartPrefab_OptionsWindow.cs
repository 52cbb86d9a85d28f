/*
 * Drives an options window that shows audio and graphics settings, lets the player edit them and
 * hands the results to OptionsManager. Each showing fills the controls from OptionsManager and
 * from Unity's Screen and QualitySettings state, and each hiding destroys the window object. Audio
 * sliders write their values into the audio options as they move. Graphics choices stay in the
 * drop-down lists until OK runs ApplyGraphicsOptions and then saves. Picking a preset in the
 * overall quality list refills every sub-option through UpdateGraphicsOptions, and changing any
 * sub-option clears the preset to -1, which ApplyGraphicsOptions reads as a request to apply
 * sub-options one by one.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

using Convert = System.Convert;

public class iGUISmartPrefab_OptionsWindow : MenuWindowBase
{
    /// <summary>
    /// Values are the positions of the two entries GetLocalizedData puts in the tab checkbox group,
    /// Audio at 0 and Graphics at 1, so reordering either side breaks SetTab and the tab switch
    /// handler.
    /// </summary>
    public enum OptionTab : int
    {
        Audio,
        Graphics
    }

    /// <summary>
    /// Volume sliders: LoadAudioOptions sets them from the audio options, and each slider's
    /// ValueChange handler writes its value straight back.
    /// </summary>
    [HideInInspector] public iGUIFloatHorizontalSlider tabAudioMusicVolumeSlider;
    [HideInInspector] public iGUIFloatHorizontalSlider tabAudio3DVolumeSlider;
    [HideInInspector] public iGUIFloatHorizontalSlider tabAudioGUIVolumeSlider;
    [HideInInspector] public iGUIFloatHorizontalSlider tabAudioMasterVolumeSlider;

    [HideInInspector] public iGUIContainer tabAudioContainer;

    [HideInInspector] public iGUILabel tabGraphicsGfxHeader;
    /// <summary>
    /// Overall preset list: indices 0 to 5 are the six levels FillQualityDropDownList adds and are
    /// cast to GraphicsOptions.Quality, while -1 means the sub-options were edited individually.
    /// </summary>
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxQualityDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxTextureDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxLightingDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxShadowsDrpDwnLst;
    /// <summary>
    /// Its userData holds a list of AntiAliasingLevel values parallel to its entries, set by its
    /// Init handler.
    /// </summary>
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxAADrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsGfxAniDrpDwnLst;
    [HideInInspector] public iGUILabel tabGraphics3DViewHeader;
    [HideInInspector] public iGUILabel tabGraphics3DEnabledSyncLbl;
    [HideInInspector] public iGUIToggleButton tabGraphics3DEnabledTglBtn;
    /// <summary>
    /// Tab selector whose selected index is cast to OptionTab to pick which container is enabled.
    /// </summary>
    [HideInInspector] public iGUICheckboxGroup tabButtonsChkBxGrp;

    [HideInInspector] public iGUIContainer tabGraphicsContainer;

    [HideInInspector] public iGUILabel tabGraphicsDisplayHeader;
    [HideInInspector] public iGUIDropDownList tabGraphics3DViewDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphics3DPostDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphics3DTerrainDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphics3DOceanDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsDisplayModeDrpDwnLst;
    /// <summary>
    /// Its userData holds the distinct width/height pairs in the same order as its entries.
    /// </summary>
    [HideInInspector] public iGUIDropDownList tabGraphicsResolutionDrpDwnLst;
    /// <summary>
    /// Its userData holds the distinct refresh rates in entry order, and it is passive while
    /// windowed.
    /// </summary>
    [HideInInspector] public iGUIDropDownList tabGraphicsRefreshRateDrpDwnLst;
    [HideInInspector] public iGUIDropDownList tabGraphicsVSyncDrpDwnLst;

    [HideInInspector] public iGUIButton okBtn;

    /// <summary>
    /// Fills every control from the current settings each time the window opens.
    /// </summary>
    protected override void OnShow()
    {
        LoadOptions();
    }

    protected override void OnHide()
    {
        // The window object is destroyed rather than kept, so no control state carries over to a
        // later opening.
        Destroy(gameObject);
    }

    private void LoadOptions()
    {
        LoadAudioOptions();
        LoadGraphicsOptions();
    }

    private void SaveOptions()
    {
        // Persisting goes through OptionsManager; this window only writes values into it.
        OptionsManager.Instance.SaveOptions();
    }

    /// <summary>
    /// Only graphics are applied here, because audio values already reached the audio options
    /// through the slider handlers.
    /// </summary>
    private void ApplyOptions()
    {
        // Graphics Options
        ApplyGraphicsOptions();
    }

    public void SetTab(OptionTab tab)
    {
        // Selects by position, which works because the OptionTab values match the option order.
        tabButtonsChkBxGrp.selectOption((int)tab);
    }

    protected override void GetLocalizedData()
    {
        // Clearing first keeps repeated localisation passes from appending duplicate tab entries,
        // and Audio must be added before Graphics to match OptionTab.
        tabButtonsChkBxGrp.optionList.Clear();
        tabButtonsChkBxGrp.optionList.Add(new GUIContent(Language.Get("OPTIONS_TAB_AUDIO")));
        tabButtonsChkBxGrp.optionList.Add(new GUIContent(Language.Get("OPTIONS_TAB_GRAPHICS")));

        okBtn.label.text = Language.Get("UI_GENERIC_OK");
        // closeBtn comes from the base window; it is labelled as cancel here, and its handler
        // below loads the audio options again instead of saving.
        closeBtn.label.text = Language.Get("UI_GENERIC_CANCEL");

        // AUDIO
        tabAudio3DVolumeSlider.label.text = Language.Get("OPTIONS_AUDIO_3D_VOLUME");
        tabAudioGUIVolumeSlider.label.text = Language.Get("OPTIONS_AUDIO_GUI_VOLUME");
        tabAudioMasterVolumeSlider.label.text = Language.Get("OPTIONS_AUDIO_MASTER_VOLUME");
        tabAudioMusicVolumeSlider.label.text = Language.Get("OPTIONS_AUDIO_MUSIC_VOLUME");

        // GRAPHICS
        tabGraphicsDisplayHeader.label.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_LABEL");
        tabGraphicsDisplayModeDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_MODE");
        tabGraphicsResolutionDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_RESOLUTION");
        tabGraphicsRefreshRateDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_REFRESH_RATE");
        // Shown when no refresh rate is selected, which happens when the current rate is not among
        // the listed ones.
        tabGraphicsRefreshRateDrpDwnLst.emptyText.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_REFRESH_RATE_DEFAULT");
        tabGraphicsVSyncDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_DISPLAY_VERTICAL_SYNC");

        tabGraphicsGfxHeader.label.text = Language.Get("OPTIONS_GRAPHICS_LABEL");
        tabGraphicsGfxAADrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_AA");
        tabGraphicsGfxAniDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_ANISOTROPIC_TEXTURES");
        tabGraphicsGfxLightingDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_LIGHTING_QUALITY");
        tabGraphicsGfxQualityDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_QUALITY_LABEL");
        tabGraphicsGfxShadowsDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_SHADOW_QUALITY");
        tabGraphicsGfxTextureDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_TEXTURE_QUALITY");
        tabGraphics3DTerrainDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_TERRAIN_QUALITY");
        tabGraphics3DOceanDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_OCEAN_QUALITY");

        tabGraphics3DViewDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_3D_VIEW");
        tabGraphics3DPostDrpDwnLst.label.text = Language.Get("OPTIONS_GRAPHICS_POST_PROCESSING");
    }

    private void LoadAudioOptions()
    {
        tabAudioMasterVolumeSlider.value = OptionsManager.Instance.Audio.MasterVolume;
        tabAudioGUIVolumeSlider.value = OptionsManager.Instance.Audio.GUIVolume;
        // The 3D slider pairs with CoolViewVolume.
        tabAudio3DVolumeSlider.value = OptionsManager.Instance.Audio.CoolViewVolume;
        tabAudioMusicVolumeSlider.value = OptionsManager.Instance.Audio.MusicVolume;
    }

    private void LoadGraphicsOptions()
    {
        // Convert.ToInt32 turns false into 0 and true into 1, matching the Windowed then
        // Fullscreen entry order.
        tabGraphicsDisplayModeDrpDwnLst.selectedIndex = Convert.ToInt32(Screen.fullScreen);
        tabGraphicsResolutionDrpDwnLst.removeAll();
        // Stays -1 if the current resolution isn't among the listed sizes.
        tabGraphicsResolutionDrpDwnLst.selectedIndex = -1;

        List<KeyValuePair<int, int>> resList = new List<KeyValuePair<int, int>>(); ;
        List<int> refreshRates = new List<int>();
        // Screen.resolutions can hold one entry per width, height and refresh rate, so sizes and
        // rates are gathered into two separate lists of distinct values in the order first seen.
        for (int index = 0; index < Screen.resolutions.Length; index++)
        {
            Resolution res = Screen.resolutions[index];
            // A mode is skipped only when both sides are small: 800x600 is dropped, while 1280x720
            // and 1024x600 stay because one side reaches its limit.
            if (res.width < 1024 && res.height < 768)
            {
                continue;
            }

            KeyValuePair<int, int> kvp = new KeyValuePair<int, int>(res.width, res.height);
            // KeyValuePair compares by key and value, so a size seen again at another refresh rate
            // is not added twice.
            if (!resList.Contains(kvp))
            {
                resList.Add(kvp);
            }
            if (!refreshRates.Contains(res.refreshRate))
            {
                refreshRates.Add(res.refreshRate);
            }
        }
        // The option whose size equals the current resolution becomes the selection; since sizes
        // are distinct, at most one matches.
        Resolution currentRes = GraphicsOptions.GetCurrentResolution();
        foreach (KeyValuePair<int, int> kvp in resList)
        {
            int optionIdx = tabGraphicsResolutionDrpDwnLst.addOption(kvp.Key + "x" + kvp.Value);
            if (kvp.Key == currentRes.width && kvp.Value == currentRes.height)
            {
                tabGraphicsResolutionDrpDwnLst.selectedIndex = optionIdx;
            }
        }
        // Stored so GetDisplayOptions can turn the selected index back into a size; addOption is
        // called in list order, so indices line up.
        tabGraphicsResolutionDrpDwnLst.userData = resList;

        tabGraphicsRefreshRateDrpDwnLst.removeAll();
        tabGraphicsRefreshRateDrpDwnLst.selectedIndex = -1;
        foreach (int rate in refreshRates)
        {
            int optionIdx = tabGraphicsRefreshRateDrpDwnLst.addOption(rate.ToString() + "Hz");
            // Selects the rate equal to the current resolution's refresh rate, if listed.
            if (rate == GraphicsOptions.GetCurrentResolution().refreshRate)
            {
                tabGraphicsRefreshRateDrpDwnLst.selectedIndex = optionIdx;
            }
        }
        tabGraphicsRefreshRateDrpDwnLst.userData = refreshRates;

        // The refresh rate choice is locked while windowed.
        tabGraphicsRefreshRateDrpDwnLst.passive = !Screen.fullScreen;
        // vSyncCount is used as the index directly, so 0 selects Off and 1 selects On.
        tabGraphicsVSyncDrpDwnLst.selectedIndex = QualitySettings.vSyncCount;

        // Fills the quality controls from the stored overall quality, which may be Custom.
        UpdateGraphicsOptions(OptionsManager.Instance.Graphics.GraphicsQuality);
    }

    private void ApplyGraphicsOptions()
    {
        // A chosen preset overrides everything: only SetGraphicsQuality runs and the sub-option
        // lists are ignored. Sub-options are applied only when the preset list is at -1, which
        // their ValueChange handlers cause.
        if (tabGraphicsGfxQualityDrpDwnLst.selectedIndex != -1)
        {
            OptionsManager.Instance.Graphics.SetGraphicsQuality((GraphicsOptions.Quality)tabGraphicsGfxQualityDrpDwnLst.selectedIndex);
        }
        else
        {
            // Each sub-option is applied only if it has a selection; the five quality lists cast
            // their index straight to GraphicsOptions.Quality.
            if (tabGraphicsGfxShadowsDrpDwnLst.selectedIndex != -1)
            {
                GraphicsOptions.Quality qual = (GraphicsOptions.Quality)tabGraphicsGfxShadowsDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetShadowQuality(qual);
            }
            if (tabGraphicsGfxTextureDrpDwnLst.selectedIndex != -1)
            {
                GraphicsOptions.Quality qual = (GraphicsOptions.Quality)tabGraphicsGfxTextureDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetTextureQuality(qual);
            }
            if (tabGraphicsGfxLightingDrpDwnLst.selectedIndex != -1)
            {
                GraphicsOptions.Quality qual = (GraphicsOptions.Quality)tabGraphicsGfxLightingDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetLightingQuality(qual);
            }
            if (tabGraphics3DTerrainDrpDwnLst.selectedIndex != -1)
            {
                GraphicsOptions.Quality qual = (GraphicsOptions.Quality)tabGraphics3DTerrainDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetTerrainQuality(qual);
            }
            if (tabGraphics3DOceanDrpDwnLst.selectedIndex != -1)
            {
                GraphicsOptions.Quality qual = (GraphicsOptions.Quality)tabGraphics3DOceanDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetOceanQuality(qual);
            }

            if (tabGraphicsGfxAniDrpDwnLst.selectedIndex != -1)
            {
                // Indices 0, 1 and 2 follow the Disabled, Per texture and Forced entries and are
                // cast to Unity's AnisotropicFiltering.
                AnisotropicFiltering ani = (AnisotropicFiltering)tabGraphicsGfxAniDrpDwnLst.selectedIndex;
                OptionsManager.Instance.Graphics.SetAnisotropicFilter(ani);
            }
            if (tabGraphicsGfxAADrpDwnLst.selectedIndex != -1)
            {
                // AA goes through the userData list instead of a cast, so index 2 gives AA4X.
                List<GraphicsOptions.AntiAliasingLevel> aaList = tabGraphicsGfxAADrpDwnLst.userData as List<GraphicsOptions.AntiAliasingLevel>;
                if (aaList != null)
                {
                    GraphicsOptions.AntiAliasingLevel aa = aaList[tabGraphicsGfxAADrpDwnLst.selectedIndex];
                    OptionsManager.Instance.Graphics.SetAntiAliasing(aa);
                }
            }
            if (tabGraphics3DPostDrpDwnLst.selectedIndex != -1)
            {
                // Convert.ToBoolean gives false for index 0 (Off) and true for 1 (On).
                bool postEffectsEnabled = Convert.ToBoolean(tabGraphics3DPostDrpDwnLst.selectedIndex);
                OptionsManager.Instance.Graphics.SetPostEffectsEnabled(postEffectsEnabled);
            }
            if (tabGraphics3DViewDrpDwnLst.selectedIndex != -1)
            {
                bool unit3dView = Convert.ToBoolean(tabGraphics3DViewDrpDwnLst.selectedIndex);
                OptionsManager.Instance.Graphics.Set3DViewEnabled(unit3dView);
            }
        }

        // Display settings are applied in both branches, whether or not a preset is chosen.
        bool fullscreen;
        Resolution res;
        bool vsync;
        GetDisplayOptions(out res, out fullscreen, out vsync);
        // Writes 0 or 1 into vSyncCount.
        QualitySettings.vSyncCount = Convert.ToInt32(vsync);
        OptionsManager.Instance.Graphics.SetResolution(res, fullscreen);
    }

    /// <summary>
    /// Shows the settings that belong to an overall quality level. For a preset, the five quality
    /// lists all take the preset's own level and AA, anisotropic, post effects and 3D view come
    /// from the per-level getters; for Custom, every value comes from the stored settings. For
    /// example, a High preset puts texture, lighting, shadow, terrain and ocean at High and asks
    /// GetAntiAliasing(High) for AA.
    /// </summary>
    private void UpdateGraphicsOptions(GraphicsOptions.Quality overallQuality)
    {
        // Default to the overall quality level.
        GraphicsOptions.Quality texQuality = overallQuality;
        GraphicsOptions.Quality lightingQuality = overallQuality;
        GraphicsOptions.Quality shadowQuality = overallQuality;
        GraphicsOptions.Quality terrainQuality = overallQuality;
        GraphicsOptions.Quality oceanQuality = overallQuality;
        GraphicsOptions.AntiAliasingLevel aaLevel;
        AnisotropicFiltering anisoLevel;
        bool postEffectsEnabled;
        bool unit3dView;
        if (overallQuality == GraphicsOptions.Quality.Custom)
        {
            texQuality = OptionsManager.Instance.Graphics.TextureQuality;
            lightingQuality = OptionsManager.Instance.Graphics.LightingQuality;
            shadowQuality = OptionsManager.Instance.Graphics.ShadowQuality;
            terrainQuality = OptionsManager.Instance.Graphics.TerrainQuality;
            oceanQuality = OptionsManager.Instance.Graphics.OceanQuality;
            aaLevel = OptionsManager.Instance.Graphics.AntiAliasing;
            anisoLevel = OptionsManager.Instance.Graphics.AnisotropicTextures;
            postEffectsEnabled = OptionsManager.Instance.Graphics.PostEffectsEnabled;
            unit3dView = OptionsManager.Instance.Graphics.Unit3DViewEnabled;
        }
        else
        {
            aaLevel = OptionsManager.Instance.Graphics.GetAntiAliasing(overallQuality);
            anisoLevel = OptionsManager.Instance.Graphics.GetAnisotropicFiltering(overallQuality);
            postEffectsEnabled = OptionsManager.Instance.Graphics.GetPostEffectsEnabled(overallQuality);
            unit3dView = OptionsManager.Instance.Graphics.Get3DViewEnabled(overallQuality);
        }

        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = (int)overallQuality;
        tabGraphicsGfxTextureDrpDwnLst.selectedIndex = (int)texQuality;
        tabGraphicsGfxLightingDrpDwnLst.selectedIndex = (int)lightingQuality;
        tabGraphicsGfxShadowsDrpDwnLst.selectedIndex = (int)shadowQuality;
        // The shadow list still shows a value but is locked on hardware without shadow support.
        tabGraphicsGfxShadowsDrpDwnLst.passive = !SystemInfo.supportsShadows;
        tabGraphics3DTerrainDrpDwnLst.selectedIndex = (int)terrainQuality;
        tabGraphics3DOceanDrpDwnLst.selectedIndex = (int)oceanQuality;

        // Reset first so an AA level absent from the list leaves no selection. The lookup relies
        // on the AA list's Init handler having stored the level list in userData.
        tabGraphicsGfxAADrpDwnLst.selectedIndex = -1;
        List<GraphicsOptions.AntiAliasingLevel> aaList =
            tabGraphicsGfxAADrpDwnLst.userData as List<GraphicsOptions.AntiAliasingLevel>;
        for (int i = 0; i < aaList.Count; i++)
        {
            if (aaList[i] == aaLevel)
            {
                tabGraphicsGfxAADrpDwnLst.selectedIndex = i;
                break;
            }
        }

        tabGraphicsGfxAniDrpDwnLst.selectedIndex = (int)anisoLevel;
        tabGraphics3DPostDrpDwnLst.selectedIndex = Convert.ToInt32(postEffectsEnabled);
        tabGraphics3DViewDrpDwnLst.selectedIndex = Convert.ToInt32(unit3dView);
    }

    /// <summary>
    /// Builds the display settings from the controls, starting from the current resolution so any
    /// part with no selection keeps its current value. For example, with sizes [1024x768,
    /// 1920x1080] and index 1 selected, width and height become 1920 and 1080, while the refresh
    /// rate comes from its own list or stays current.
    /// </summary>
    private void GetDisplayOptions(out Resolution res, out bool fullScreen, out bool vsync)
    {
        // Index 1 (Fullscreen) gives true and index 0 (Windowed) gives false.
        fullScreen = Convert.ToBoolean(tabGraphicsDisplayModeDrpDwnLst.selectedIndex);
        res = GraphicsOptions.GetCurrentResolution();
        if (tabGraphicsResolutionDrpDwnLst.selectedIndex != -1)
        {
            List<KeyValuePair<int, int>> resList = tabGraphicsResolutionDrpDwnLst.userData as List<KeyValuePair<int, int>>;
            if (resList != null)
            {
                res.width = resList[tabGraphicsResolutionDrpDwnLst.selectedIndex].Key;
                res.height = resList[tabGraphicsResolutionDrpDwnLst.selectedIndex].Value;
            }
        }
        if (tabGraphicsRefreshRateDrpDwnLst.selectedIndex != -1)
        {
            List<int> refreshRates = tabGraphicsRefreshRateDrpDwnLst.userData as List<int>;
            if (refreshRates != null)
            {
                res.refreshRate = refreshRates[tabGraphicsRefreshRateDrpDwnLst.selectedIndex];
            }
        }

        // Index 1 (On) gives true.
        vsync = Convert.ToBoolean(tabGraphicsVSyncDrpDwnLst.selectedIndex);
    }

    #region EVENT HANDLERS
    /// <summary>
    /// Applies before saving so the saved state includes the new graphics choices, and closes last.
    /// </summary>
    public void okBtn_Click(iGUIButton caller)
    {
        ApplyOptions();
        SaveOptions();
        Close();
    }

    public override void closeBtn_Click(iGUIButton caller)
    {
        // Cancel path: the audio options are loaded again instead of saved, since the sliders
        // wrote into them while moving; graphics edits were never applied.
        OptionsManager.Instance.Audio.LoadOptions();
        base.closeBtn_Click(caller);
    }

    public override void closeXBtn_Click(iGUIButton caller)
    {
        // Same handling as the cancel button, for the close X button.
        OptionsManager.Instance.Audio.LoadOptions();
        base.closeXBtn_Click(caller);
    }

    public void tabButtonsChkBxGrp_Init(iGUICheckboxGroup caller)
    {
        // The window starts on the Audio tab.
        SetTab(OptionTab.Audio);
    }

    public void tabButtonsChkBxGrp_ValueChange(iGUICheckboxGroup caller)
    {
        OptionTab activeTab = (OptionTab)caller.selectedIndex;

        // Only the container matching the selected tab is enabled.
        tabAudioContainer.setEnabled(activeTab == OptionTab.Audio);
        tabGraphicsContainer.setEnabled(activeTab == OptionTab.Graphics);
    }

    public void tabAudioMasterVolumeSlider_ValueChange(iGUIFloatHorizontalSlider caller)
    {
        // Writes immediately; OK then saves it, while cancel loads the audio options again.
        OptionsManager.Instance.Audio.MasterVolume = caller.value;
    }

    public void tabAudioGUIVolumeSlider_ValueChange(iGUIFloatHorizontalSlider caller)
    {
        OptionsManager.Instance.Audio.GUIVolume = caller.value;
    }

    public void tabAudio3DVolumeSlider_ValueChange(iGUIFloatHorizontalSlider caller)
    {
        OptionsManager.Instance.Audio.CoolViewVolume = caller.value;
    }

    public void tabAudioMusicVolumeSlider_ValueChange(iGUIFloatHorizontalSlider caller)
    {
        OptionsManager.Instance.Audio.MusicVolume = caller.value;
    }

    public void tabGraphicsGfxQualityDrpDwnLst_Init(iGUIDropDownList caller)
    {
        // The overall list uses the same six levels, and its empty text carries the custom label
        // for when a sub-option change clears the selection to -1.
        FillQualityDropDownList(caller);
        caller.emptyText.text = Language.Get("QUALITY_SETTING_CUSTOM");
    }

    public void tabGraphicsGfxTextureDrpDwnLst_Init(iGUIDropDownList caller)
    {
        FillQualityDropDownList(caller);
    }

    public void tabGraphicsGfxLightingDrpDwnLst_Init(iGUIDropDownList caller)
    {
        FillQualityDropDownList(caller);
    }

    public void tabGraphicsGfxShadowsDrpDwnLst_Init(iGUIDropDownList caller)
    {
        FillQualityDropDownList(caller);
    }

    public void tabGraphics3DTerrainDrpDwnLst_Init(iGUIDropDownList caller)
    {
        FillQualityDropDownList(caller);
    }

    public void tabGraphics3DOceanDrpDwnLst_Init(iGUIDropDownList caller)
    {
        FillQualityDropDownList(caller);
    }

    /// <summary>
    /// Entries in this order give indices 0 to 5, which callers cast to GraphicsOptions.Quality, so
    /// the order has to follow that enum.
    /// </summary>
    private void FillQualityDropDownList(iGUIDropDownList dropDownList)
    {
        dropDownList.removeAll();
        dropDownList.addOption(Language.Get("QUALITY_SETTING_VERY_LOW"));
        dropDownList.addOption(Language.Get("QUALITY_SETTING_LOW"));
        dropDownList.addOption(Language.Get("QUALITY_SETTING_MEDIUM"));
        dropDownList.addOption(Language.Get("QUALITY_SETTING_HIGH"));
        dropDownList.addOption(Language.Get("QUALITY_SETTING_VERY_HIGH"));
        dropDownList.addOption(Language.Get("QUALITY_SETTING_ULTRA"));
    }

    public void tabGraphicsGfxAniDrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        // Order matches AnisotropicFiltering values 0 to 2, which ApplyGraphicsOptions and
        // UpdateGraphicsOptions rely on.
        caller.addOption(Language.Get("ANISOTROPIC_TEXTURE_SETTING_DISABLED"));
        caller.addOption(Language.Get("ANISOTROPIC_TEXTURE_SETTING_PER_TEXTURE"));
        caller.addOption(Language.Get("ANISOTROPIC_TEXTURE_SETTING_FORCED"));
    }

    public void tabGraphics3DViewDrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        // Disabled at 0 and Enabled at 1, read back through Convert.ToBoolean.
        caller.addOption(Language.Get("UI_GENERIC_DISABLED"));
        caller.addOption(Language.Get("UI_GENERIC_ENABLED"));
    }

    public void tabGraphics3DPostDrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        // Off at 0 and On at 1, read back through Convert.ToBoolean.
        caller.addOption(Language.Get("UI_GENERIC_OFF"));
        caller.addOption(Language.Get("UI_GENERIC_ON"));
    }

    public void tabGraphicsVSyncDrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        // Off at 0 and On at 1, matching the vSyncCount values LoadGraphicsOptions uses as
        // indices.
        caller.addOption(Language.Get("UI_GENERIC_OFF"));
        caller.addOption(Language.Get("UI_GENERIC_ON"));
    }

    public void tabGraphicsDisplayModeDrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        // Windowed at 0 and Fullscreen at 1, matching Convert.ToInt32 of Screen.fullScreen.
        caller.addOption(Language.Get("DISPLAY_MODE_WINDOWED"));
        caller.addOption(Language.Get("DISPLAY_MODE_FULLSCREEN"));
    }

    public void tabGraphicsGfxAADrpDwnLst_Init(iGUIDropDownList caller)
    {
        caller.removeAll();
        caller.addOption(Language.Get("UI_GENERIC_OFF"));
        caller.addOption("2x");
        caller.addOption("4x");
        caller.addOption("8x");
        // Parallel list: entry i's label matches aaList[i], and both ApplyGraphicsOptions and
        // UpdateGraphicsOptions map indices through it.
        List<GraphicsOptions.AntiAliasingLevel> aaList = new List<GraphicsOptions.AntiAliasingLevel>()
        {
            GraphicsOptions.AntiAliasingLevel.Off
            , GraphicsOptions.AntiAliasingLevel.AA2X
            , GraphicsOptions.AntiAliasingLevel.AA4X
            , GraphicsOptions.AntiAliasingLevel.AA8X
        };
        caller.userData = aaList;
    }

    public void tabGraphicsGfxTextureDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        // Any manual sub-option change drops the preset selection, so OK applies the sub-options
        // one by one.
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphicsGfxLightingDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphicsGfxShadowsDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphicsGfxAADrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphicsGfxAniDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphics3DTerrainDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphics3DPostDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphics3DViewDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphics3DOceanDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        tabGraphicsGfxQualityDrpDwnLst.selectedIndex = -1;
    }

    public void tabGraphicsGfxQualityDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        // -1 comes from a sub-option edit, and only a real preset choice refills the other lists.
        if (caller.selectedIndex != -1)
        {
            GraphicsOptions.Quality qual = (GraphicsOptions.Quality)caller.selectedIndex;
            UpdateGraphicsOptions(qual);
        }
    }
    #endregion
}
