/*
 * Keeps the player's graphics and display settings, applies them to Unity's QualitySettings and
 * Screen and to CoolViewManager, and stores them in PreviewLabs PlayerPrefs. LoadOptions reads
 * each key or falls back to the Medium preset, then applies the resolution through a coroutine;
 * SaveOptions writes the live values back under the same keys. Every setter applies its value and
 * then calls UpdateGraphicsQuality, which reports a single preset only when all sub-settings agree
 * with it and Custom otherwise. SetShadowQuality changes Unity's whole quality level, so it
 * snapshots and reapplies the other settings, and LoadOptions calls it first.
 */
using System;
using System.Collections;
using PreviewLabs;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class GraphicsOptions : MonoBehaviour
{
    public Quality GraphicsQuality { get; private set; }
    public Quality TextureQuality { get; private set; }
    public Quality LightingQuality { get; private set; }
    public Quality ShadowQuality { get; private set; }
    public Quality TerrainQuality { get; private set; }
    public Quality OceanQuality { get; private set; }
    public AntiAliasingLevel AntiAliasing { get; private set; }
    /// <summary>
    /// No backing field: the value is read from and written to QualitySettings, so it also reflects
    /// whatever a quality level change has just set.
    /// </summary>
    public AnisotropicFiltering AnisotropicTextures
    {
        get { return QualitySettings.anisotropicFiltering; }
        set { QualitySettings.anisotropicFiltering = value; }
    }

    /// <summary>
    /// True from SetResolution until the coroutine finishes, so callers can poll it.
    /// </summary>
    public bool ResolutionChanging { get; private set; }
    /// <summary>
    /// Set only by SetShadowQuality, and true only for High and above.
    /// </summary>
    public bool TerrainCastShadows { get; private set; }
    public bool PostEffectsEnabled { get; private set; }
    public bool Unit3DViewEnabled { get; private set; }

    /// <summary>
    /// Custom and Invalid are sentinels that the setters ignore, so on the first SetShadowQuality
    /// call its reapply steps for texture, lighting and anti-aliasing do nothing.
    /// </summary>
    void Awake()
    {
        GraphicsQuality = Quality.Custom;
        TextureQuality = Quality.Custom;
        LightingQuality = Quality.Custom;
        ShadowQuality = Quality.Custom;
        TerrainQuality = Quality.Custom;
        OceanQuality = Quality.Custom;
        AntiAliasing = AntiAliasingLevel.Invalid;
        ResolutionChanging = false;
        TerrainCastShadows = true;
        PostEffectsEnabled = true;
        Unit3DViewEnabled = true;
    }

    /// <summary>
    /// In windowed mode Screen.currentResolution is the desktop's, so the window size is built from
    /// Screen.width and Screen.height, keeping the desktop refresh rate.
    /// </summary>
    public static Resolution GetCurrentResolution()
    {
        return Screen.fullScreen ? Screen.currentResolution : new Resolution { width = Screen.width, height = Screen.height, refreshRate = Screen.currentResolution.refreshRate};
    }

    public void LoadOptions()
    {
        // Shadow quality is loaded first because it calls QualitySettings.SetQualityLevel, which
        // would overwrite texture, lighting, anti-aliasing and anisotropic values applied before
        // it.
        if (PlayerPrefs.HasKey("Graphics/ShadowQuality") == true)
        {
            // A stored string that is not a Quality name makes Enum.Parse throw, and nothing here
            // catches it, so the rest of the load does not run.
            Quality q = (Quality)Enum.Parse(typeof(Quality), PlayerPrefs.GetString("Graphics/ShadowQuality"));
            SetShadowQuality(q);
        }
        else
        {
            SetShadowQuality(Quality.Medium);
        }

        if (PlayerPrefs.HasKey("Graphics/TextureQuality") == true)
        {
            Quality q = (Quality)Enum.Parse(typeof(Quality), PlayerPrefs.GetString("Graphics/TextureQuality"));
            SetTextureQuality(q);
        }
        else
        {
            SetTextureQuality(Quality.Medium);
        }

        if (PlayerPrefs.HasKey("Graphics/LightingQuality") == true)
        {
            Quality q = (Quality)Enum.Parse(typeof(Quality), PlayerPrefs.GetString("Graphics/LightingQuality"));
            SetLightingQuality(q);
        }
        else
        {
            SetLightingQuality(Quality.Medium);
        }

        if (PlayerPrefs.HasKey("Graphics/TerrainQuality") == true)
        {
            Quality q = (Quality)Enum.Parse(typeof(Quality), PlayerPrefs.GetString("Graphics/TerrainQuality"));
            SetTerrainQuality(q);
        }
        else
        {
            SetTerrainQuality(Quality.Medium);
        }

        if (PlayerPrefs.HasKey("Graphics/OceanQuality") == true)
        {
            Quality q = (Quality)Enum.Parse(typeof(Quality), PlayerPrefs.GetString("Graphics/OceanQuality"));
            SetOceanQuality(q);
        }
        else
        {
            SetOceanQuality(Quality.Medium);
        }

        if (PlayerPrefs.HasKey("Graphics/AnisotropicTextures") == true)
        {
            AnisotropicFiltering af = (AnisotropicFiltering)Enum.Parse(typeof(AnisotropicFiltering), PlayerPrefs.GetString("Graphics/AnisotropicTextures"));
            SetAnisotropicFilter(af);
        }
        else
        {
            // Missing keys take the Medium preset mapping: anisotropic Disable, anti-aliasing Off,
            // post effects off, 3D view on.
            SetAnisotropicFilter(GetAnisotropicFiltering(Quality.Medium));
        }

        if (PlayerPrefs.HasKey("Graphics/AntiAliasing") == true)
        {
            // Stored as an int whose value equals the enum value, so the cast restores it
            // directly; for example, 4 becomes AA4X.
            AntiAliasingLevel aa = (AntiAliasingLevel)PlayerPrefs.GetInt("Graphics/AntiAliasing");
            SetAntiAliasing(aa);
        }
        else
        {
            SetAntiAliasing(GetAntiAliasing(Quality.Medium));
        }

        if (PlayerPrefs.HasKey("Graphics/PostEffects") == true)
        {
            bool efxEnabled = PlayerPrefs.GetBool("Graphics/PostEffects");
            SetPostEffectsEnabled(efxEnabled);
        }
        else
        {
            SetPostEffectsEnabled(GetPostEffectsEnabled(Quality.Medium));
        }

        if(PlayerPrefs.HasKey("Graphics/3DViewEnabled") == true)
        {
            bool viewEnabled = PlayerPrefs.GetBool("Graphics/3DViewEnabled");
            Set3DViewEnabled(viewEnabled);
        }
        else
        {
            Set3DViewEnabled(Get3DViewEnabled(Quality.Medium));
        }

        // Display values start from the current screen state, and each stored key overrides only
        // its own field; a saved width and height with no refresh rate keep the current refresh
        // rate.
        bool fullScreen = Screen.fullScreen;
        if(PlayerPrefs.HasKey("Display/FullScreen") == true)
        {
            fullScreen = PlayerPrefs.GetBool("Display/FullScreen");
        }

        Resolution res = GetCurrentResolution();        
        if(PlayerPrefs.HasKey("Display/ScreenWidth") == true)
        {
            res.width = PlayerPrefs.GetInt("Display/ScreenWidth");
        }
        if(PlayerPrefs.HasKey("Display/ScreenHeight") == true)
        {   
            res.height = PlayerPrefs.GetInt("Display/ScreenHeight");
        }
        if(PlayerPrefs.HasKey("Display/RefreshRate") == true)
        {
            res.refreshRate = PlayerPrefs.GetInt("Display/RefreshRate");
        }

        if(PlayerPrefs.HasKey("Display/VSync") == true)
        {
            // Stored as a bool, so this restores either 0 or 1. It runs after SetShadowQuality, so
            // the quality level change cannot overwrite it.
            QualitySettings.vSyncCount = Convert.ToInt32(PlayerPrefs.GetBool("Display/VSync"));
        }

        // The resolution is applied last and asynchronously; ResolutionChanging stays true until
        // the coroutine ends.
        SetResolution(res, fullScreen);
    }

    public void SaveOptions()
    {
        // Display values are read from the live screen, not from what LoadOptions requested.
        Resolution res = GetCurrentResolution();

        PlayerPrefs.SetBool("Display/FullScreen", Screen.fullScreen);
        PlayerPrefs.SetInt("Display/ScreenWidth", res.width);
        PlayerPrefs.SetInt("Display/ScreenHeight", res.height);
        PlayerPrefs.SetInt("Display/RefreshRate", res.refreshRate);
        // Any vSyncCount above zero is saved as true, so a count of 2 comes back as 1 on the next
        // load.
        PlayerPrefs.SetBool("Display/VSync", Convert.ToBoolean(QualitySettings.vSyncCount));

        PlayerPrefs.SetString("Graphics/TextureQuality", TextureQuality.ToString());
        PlayerPrefs.SetString("Graphics/LightingQuality", LightingQuality.ToString());
        PlayerPrefs.SetString("Graphics/ShadowQuality", ShadowQuality.ToString());
        PlayerPrefs.SetString("Graphics/TerrainQuality", TerrainQuality.ToString());
        PlayerPrefs.SetString("Graphics/OceanQuality", OceanQuality.ToString());
        // An Invalid level is saved as -1; on load that casts back to Invalid, which
        // SetAntiAliasing ignores.
        PlayerPrefs.SetInt("Graphics/AntiAliasing", (int)AntiAliasing);
        PlayerPrefs.SetString("Graphics/AnisotropicTextures", AnisotropicTextures.ToString());
        PlayerPrefs.SetBool("Graphics/PostEffects", PostEffectsEnabled);
        PlayerPrefs.SetBool("Graphics/3DViewEnabled", Unit3DViewEnabled);
    }

    /// <summary>
    /// Returns at once; the change runs in a coroutine on this component, so it needs an active
    /// MonoBehaviour.
    /// </summary>
    public void SetResolution(Resolution res, bool fullScreen)
    {
        ResolutionChanging = true;
        StartCoroutine(_SetResolution(res, fullScreen));
    }

    private IEnumerator _SetResolution(Resolution res, bool fullScreen)
    {
        // The switch is skipped when the fullscreen mode is unchanged and Matches reports the
        // current resolution as equal; the flag then clears in the same frame.
        if (Screen.fullScreen != fullScreen || res.Matches(GetCurrentResolution()) == false)
        {
            Screen.SetResolution(res.width, res.height, fullScreen, res.refreshRate);
            // Unity applies a resolution change when the current frame finishes, so the flag is
            // cleared only after the end of the frame.
            yield return new WaitForEndOfFrame();
        }

        ResolutionChanging = false;
    }

    /// <summary>
    /// Preset-to-MSAA mapping shared by SetGraphicsQuality, LoadOptions defaults and the checks in
    /// UpdateGraphicsQuality; Custom falls to the default branch, Off.
    /// </summary>
    public AntiAliasingLevel GetAntiAliasing(Quality quality)
    {
        switch (quality)
        {
            case Quality.VeryLow:
                return AntiAliasingLevel.Off;

            case Quality.Low:
                return AntiAliasingLevel.Off;

            case Quality.Medium:
                return AntiAliasingLevel.Off;

            case Quality.High:
                return AntiAliasingLevel.AA2X;

            case Quality.VeryHigh:
                return AntiAliasingLevel.AA4X;

            case Quality.Ultra:
                return AntiAliasingLevel.AA8X;

            default:
                return AntiAliasingLevel.Off;
        }
    }

    /// <summary>
    /// VeryHigh and Ultra both map to ForceEnable, which UpdateGraphicsQuality accepts for either
    /// level.
    /// </summary>
    public AnisotropicFiltering GetAnisotropicFiltering(Quality quality)
    {
        switch (quality)
        {
            case Quality.VeryLow:
                return AnisotropicFiltering.Disable;

            case Quality.Low:
                return AnisotropicFiltering.Disable;

            case Quality.Medium:
                return AnisotropicFiltering.Disable;

            case Quality.High:
                return AnisotropicFiltering.Enable;

            case Quality.VeryHigh:
                return AnisotropicFiltering.ForceEnable;

            case Quality.Ultra:
                return AnisotropicFiltering.ForceEnable;

            default:
                return AnisotropicFiltering.Disable;
        }
    }

    /// <summary>
    /// True for High, VeryHigh and Ultra; Custom (-1) compares below High, so it gives false.
    /// </summary>
    public bool GetPostEffectsEnabled(Quality quality)
    {
        if (quality < Quality.High)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Ignores its argument, so every preset turns the 3D view on.
    /// </summary>
    public bool Get3DViewEnabled(Quality quality)
    {
        return true;
    }

    /// <summary>
    /// Shadow quality goes first, because its level change would undo the setters that follow.
    /// Without shadow support, shadows become VeryLow; a High request then leaves ShadowQuality
    /// different from TextureQuality, and the overall result is Custom.
    /// </summary>
    public void SetGraphicsQuality(Quality quality)
    {
        SetShadowQuality(SystemInfo.supportsShadows ? quality : Quality.VeryLow);
        SetTextureQuality(quality);
        SetLightingQuality(quality);
        SetTerrainQuality(quality);
        SetOceanQuality(quality);
        SetAnisotropicFilter(GetAnisotropicFiltering(quality));
        SetAntiAliasing(GetAntiAliasing(quality));
        SetPostEffectsEnabled(GetPostEffectsEnabled(quality));
        Set3DViewEnabled(Get3DViewEnabled(quality));
    }

    /// <summary>
    /// masterTextureLimit is the number of top mip levels dropped: Ultra uses 0 (full size), and
    /// VeryLow uses 5, which gives each side 1/32 of its size.
    /// </summary>
    public void SetTextureQuality(Quality quality)
    {
        // Custom returns early and changes nothing, which is what lets SetShadowQuality and
        // OnLevelWasLoaded pass a Custom value harmlessly.
        if (quality == GraphicsOptions.Quality.Custom) { return; }

        switch (quality)
        {
            case Quality.VeryLow:
                QualitySettings.masterTextureLimit = 5;
                break;

            case Quality.Low:
                QualitySettings.masterTextureLimit = 4;
                break;

            case Quality.Medium:
                QualitySettings.masterTextureLimit = 3;
                break;

            case Quality.High:
                QualitySettings.masterTextureLimit = 2;
                break;

            case Quality.VeryHigh:
                QualitySettings.masterTextureLimit = 1;
                break;

            case Quality.Ultra:
                QualitySettings.masterTextureLimit = 0;
                break;

            // A value outside the enum, such as a cast integer, is logged, and the stored quality
            // stays as it was.
            default:
                Debug.LogError("Invalid texture quality: " + quality.ToString());
                return;
        }

        TextureQuality = quality;
        UpdateGraphicsQuality();
    }

    public void SetLightingQuality(Quality quality)
    {
        if (quality == GraphicsOptions.Quality.Custom) { return; }

        switch (quality)
        {
            // pixelLightCount rises by one per level, from 0 at VeryLow to 5 at Ultra.
            case Quality.VeryLow:
                QualitySettings.pixelLightCount = 0;
                break;

            case Quality.Low:
                QualitySettings.pixelLightCount = 1;
                break;

            case Quality.Medium:
                QualitySettings.pixelLightCount = 2;
                break;

            case Quality.High:
                QualitySettings.pixelLightCount = 3;
                break;

            case Quality.VeryHigh:
                QualitySettings.pixelLightCount = 4;
                break;

            case Quality.Ultra:
                QualitySettings.pixelLightCount = 5;
                break;

            default:
                Debug.LogError("Invalid lighting quality: " + quality.ToString());
                return;
        }

        LightingQuality = quality;
        UpdateGraphicsQuality();
    }

    public void SetShadowQuality(Quality quality)
    {
        if (quality == GraphicsOptions.Quality.Custom) { return; }

        // These are captured before SetQualityLevel, because switching Unity's quality level
        // replaces all of them with the level's own values.
        Quality prevTexQuality = TextureQuality;
        Quality prevLightQuality = LightingQuality;
        AntiAliasingLevel prevAALevel = AntiAliasing;
        AnisotropicFiltering prevAFType = AnisotropicTextures;
        int prevVSyncCount = QualitySettings.vSyncCount;

        switch (quality)
        {
            case Quality.VeryLow:
                // The preset's enum value is used directly as the Unity quality level index, 0
                // through 5.
                QualitySettings.SetQualityLevel(0);
                TerrainCastShadows = false;
                break;

            case Quality.Low:
                QualitySettings.SetQualityLevel(1);
                TerrainCastShadows = false;
                break;

            case Quality.Medium:
                QualitySettings.SetQualityLevel(2);
                TerrainCastShadows = false;
                break;

            case Quality.High:
                QualitySettings.SetQualityLevel(3);
                TerrainCastShadows = true;
                break;

            case Quality.VeryHigh:
                QualitySettings.SetQualityLevel(4);
                TerrainCastShadows = true;
                break;

            case Quality.Ultra:
                QualitySettings.SetQualityLevel(5);
                TerrainCastShadows = true;
                break;

            default:
                Debug.LogError("Invalid shadow quality: " + quality.ToString());
                return;
        }

        ShadowQuality = quality;
        // These are reset to sentinels before reapplying, so a snapshot that was Custom, Invalid
        // or rejected stays marked as not set instead of naming a value the new level has
        // replaced.
        TextureQuality = Quality.Custom;
        LightingQuality = Quality.Custom;
        AntiAliasing = AntiAliasingLevel.Invalid;

        SetTextureQuality(prevTexQuality);
        SetLightingQuality(prevLightQuality);
        SetAntiAliasing(prevAALevel);
        // Anisotropic filtering and vSync have no sentinel, so they are always restored.
        SetAnisotropicFilter(prevAFType);
        QualitySettings.vSyncCount = prevVSyncCount;

        // When no CoolViewManager instance exists, the shadow flag is only recorded here.
        if (CoolViewManager.Instance != null)
        {
            CoolViewManager.Instance.SetTerrainCastShadows(TerrainCastShadows);
        }

        UpdateGraphicsQuality();
    }

    public void SetAntiAliasing(AntiAliasingLevel aa)
    {
        // Invalid is skipped silently; other unlisted values are logged and leave AntiAliasing
        // unchanged.
        if (aa == AntiAliasingLevel.Invalid) { return; }
        switch (aa)
        {
            case AntiAliasingLevel.Off:
                QualitySettings.antiAliasing = 0;
                break;

            case AntiAliasingLevel.AA2X:
                QualitySettings.antiAliasing = 2;
                break;

            case AntiAliasingLevel.AA4X:
                QualitySettings.antiAliasing = 4;
                break;

            case AntiAliasingLevel.AA8X:
                QualitySettings.antiAliasing = 8;
                break;

            default:
                Debug.LogError("Invalid Anti Aliasing level: " + aa);
                return;
        }

        AntiAliasing = aa;
        UpdateGraphicsQuality();
    }

    /// <summary>
    /// Not validated; the value goes straight to QualitySettings through the property.
    /// </summary>
    public void SetAnisotropicFilter(AnisotropicFiltering af)
    {
        AnisotropicTextures = af;
        UpdateGraphicsQuality();
    }

    /// <summary>
    /// Only records the level and forwards it; the actual terrain work happens in CoolViewManager
    /// when an instance exists.
    /// </summary>
    public void SetTerrainQuality(Quality quality)
    {
        if(quality == GraphicsOptions.Quality.Custom) { return; }

        TerrainQuality = quality;

        if (CoolViewManager.Instance != null)
        {
            CoolViewManager.Instance.SetTerrainQuality(quality);
        }

        UpdateGraphicsQuality();
    }

    public void SetOceanQuality(Quality quality)
    {
        if (quality == GraphicsOptions.Quality.Custom) { return; }

        OceanQuality = quality;

        if (CoolViewManager.Instance != null)
        {
            CoolViewManager.Instance.SetOceanQuality(quality);
        }

        UpdateGraphicsQuality();
    }

    public void SetPostEffectsEnabled(bool efxEnabled)
    {
        PostEffectsEnabled = efxEnabled;

        if(CoolViewManager.Instance != null)
        {
            CoolViewManager.Instance.SetPostEffectsEnabled(efxEnabled);
        }

        UpdateGraphicsQuality();
    }

    /// <summary>
    /// Forwards to both CoolViewManager and iGUICode_Game, each only when its instance exists.
    /// </summary>
    public void Set3DViewEnabled(bool viewEnabled)
    {
        Unit3DViewEnabled = viewEnabled;

        if(CoolViewManager.Instance != null)
        {
            CoolViewManager.Instance.SetCoolViewEnabled(viewEnabled);
        }

        if(iGUICode_Game.Instance != null)
        {
            iGUICode_Game.Instance.Set3DViewEnabled(viewEnabled);
        }

        UpdateGraphicsQuality();
    }

    private void UpdateGraphicsQuality()
    {
        // This starts from texture quality and drops to Custom at the first mismatch. For example,
        // all High with AA2X, Enable, post effects on and the 3D view on stays High; changing
        // anti-aliasing to AA4X makes it Custom.
        Quality q = TextureQuality;

        if (q != LightingQuality) { q = Quality.Custom; }
        else if (q != ShadowQuality) { q = Quality.Custom; }
        else if (q != TerrainQuality) { q = Quality.Custom; }
        else if (q != OceanQuality) { q = Quality.Custom; }
        else if (AntiAliasing == AntiAliasingLevel.Off && q > Quality.Medium) { q = Quality.Custom; }
        else if (AntiAliasing == AntiAliasingLevel.AA2X && q != Quality.High) { q = Quality.Custom; }
        else if (AntiAliasing == AntiAliasingLevel.AA4X && q != Quality.VeryHigh) { q = Quality.Custom; }
        else if (AntiAliasing == AntiAliasingLevel.AA8X && q != Quality.Ultra) { q = Quality.Custom; }
        else if (AnisotropicTextures == AnisotropicFiltering.Disable && q > Quality.Medium) { q = Quality.Custom; }
        else if (AnisotropicTextures == AnisotropicFiltering.Enable && q != Quality.High) { q = Quality.Custom; }
        else if (AnisotropicTextures == AnisotropicFiltering.ForceEnable && q < Quality.VeryHigh) { q = Quality.Custom; }
        else if (PostEffectsEnabled && q < Quality.High) { q = Quality.Custom; }
        else if (!PostEffectsEnabled && q > Quality.Medium) { q = Quality.Custom; }
        else if (!Unit3DViewEnabled) { q = Quality.Custom; }

        if (GraphicsQuality != q)
        {
            GraphicsQuality = q;
        }
    }

    /// <summary>
    /// Reapplies the stored texture limit after each scene load; when TextureQuality is Custom, the
    /// call returns without effect.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        SetTextureQuality(TextureQuality);
    }

    /// <summary>
    /// The numeric values equal the MSAA sample counts written to QualitySettings.antiAliasing; -1
    /// marks "not set".
    /// </summary>
    public enum AntiAliasingLevel
    {
        Invalid = -1,
        Off = 0,
        AA2X = 2,
        AA4X = 4,
        AA8X = 8,
    }

    /// <summary>
    /// The levels are ordered so that &lt; and &gt; comparisons work; Custom is -1 and sorts below
    /// VeryLow, so, for example, Custom &lt; High is true.
    /// </summary>
    public enum Quality
    {
        Custom = -1,
        VeryLow = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        VeryHigh = 4,
        Ultra = 5,
    }
}
