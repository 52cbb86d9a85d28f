/*
 * Holds the client's shared visual resources and cursor handling. It builds tinted materials for
 * range, line and region drawing, loads and caches unit and weapon icons from Resources, and shows
 * the chosen mouse cursor either through HardwareCursors or by drawing it in OnGUI. AwakeDone
 * creates the caches and registers the default cursor. Start then builds the materials and
 * subscribes to game-state changes, so the hidden materials stay null until Start has run. Reset
 * clears every icon cache and restores the default cursor. HandleGameUiControl turns incoming
 * GameUiControl messages into camera, selection, message box, map marker, highlight or one-shot
 * event-trigger actions.
 */
using RALRENOR.NavalWar.NWComms;
using UnityEngine;
using System.Collections.Generic;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

[AddComponentMenu("Manager/GUI Manager")]
public class GUIManager : UnitySingleton<GUIManager>
{
    /// <summary>
    /// Read when a cursor is registered and on every cursor change. When true, registered cursors
    /// are loaded as .cur files and the system cursor is shown. When false, the system cursor is
    /// hidden and OnGUI paints the image instead. It must already have its final value when
    /// AwakeDone registers the default cursor.
    /// </summary>
    public bool UseHardwareCursor;
    public MouseCursor MouseCursorNormal;

    /// <summary>
    /// These colours are copied into materials only once, in CreateMaterials during Start, so
    /// changing them later does not recolour the existing materials.
    /// </summary>
    public Color WaypointColor;
    public Color DetectionRegionColor;

    public Color WeaponRangeAirColor;
    public Color WeaponRangeSurfaceColor;
    public Color WeaponRangeLandColor;
    public Color WeaponRangeSubColor;

    public Color AircraftRangeColor;
    public Color RadarRangeColor;
    public Color JammingLineColor;

    public Texture UnitRoleAirIcon;
    public Texture UnitRoleSurfaceIcon;
    public Texture UnitRoleLandIcon;
    public Texture UnitRoleSubmarineIcon;

    public Texture WeaponRoleIcon;

    public Texture MaterialTex;

    /// <summary>
    /// When false, SetMouseCursor ignores every request and OnGUI draws nothing, which leaves the
    /// cursor as it was.
    /// </summary>
    public bool OverrideMouseCursor = true;
    /// <summary>
    /// The software cursor is drawn at this size in GUI pixels, with its top-left corner offset
    /// from the mouse by the cursor's hotSpot.
    /// </summary>
    public Vector2 MouseCursorSize = new Vector2(32, 32);
    public int RangeCircleSegmentCount = 8;
    public float VectorLineWidth = 5f;

    public Color TargetLineColor = Color.red;
    public Color BearingLineColor = Color.red;
    public Color UnitRoleAttackAirColor = Color.cyan;
    public Color UnitRoleAttackSurfaceColor = Color.yellow;
    public Color UnitRoleAttackLandColor = Color.green;
    public Color UnitRoleAttackSubmarineColor = Color.blue;

    public Color UnitButtonNormalColor = Color.green;
    public Color UnitButtonSlightlyDamagedColor = Color.yellow;
    public Color UnitButtonDamagedColor = new Color(1f, 0.5f, 0f);
    public Color UnitButtonCriticallyDamagedColor = Color.red;

    /// <summary>
    /// Set by CreateMaterials at Start. Each one uses the UnlitAlpha shader and MaterialTex and is
    /// tinted with the matching public colour.
    /// </summary>
    [HideInInspector]
    public Material WeaponRangeAirMaterial;
    [HideInInspector]
    public Material WeaponRangeSurfaceMaterial;
    [HideInInspector]
    public Material WeaponRangeLandMaterial;
    [HideInInspector]
    public Material WeaponRangeSubMaterial;

    [HideInInspector]
    public Material AircraftRangeMaterial;
    [HideInInspector]
    public Material RadarRangeMaterial;

    [HideInInspector]
    public Material WaypointMaterial;
    [HideInInspector]
    public Material DetectionRegionMaterial;

    [HideInInspector]
    public Material TargetLineMaterial;
    [HideInInspector]
    public Material BearingLineMaterial;
    [HideInInspector]
    public Material JammingLineMaterial;

    /// <summary>
    /// Null after MouseCursorId.None is selected, and then OnGUI draws nothing.
    /// </summary>
    public MouseCursor CurrentMouseCursor { get; private set; }
    public Texture2D DetectionTexture;

    public Texture2D BattleReportBackgroundGreen;
    public Texture2D BattleReportBackgroundRed;
    public Texture VictoryScreenBackground;
    public Texture DefeatScreenBackground;

    /// <summary>
    /// Lazy caches filled by the icon getters. The unit caches are keyed by model file name and the
    /// weapon cache by weapon class Id. Failed loads are stored as null, so they are not retried
    /// until Reset clears the caches.
    /// </summary>
    private Dictionary<string, Texture> _UnitIconsBig;
    private Dictionary<string, Texture> _UnitIconsSide;
    private Dictionary<string, Texture> _WeaponIconsBig;
    /// <summary>
    /// Registry consulted by SetMouseCursor. An id that was never registered is ignored there, so
    /// the current cursor stays.
    /// </summary>
    private Dictionary<MouseCursorId, MouseCursor> _MouseCursors;

    protected override void AwakeDone()
    {
        // The caches are created here rather than in Start, so icon requests made from other
        // components' Start methods find them ready.
        _UnitIconsBig = new Dictionary<string, Texture>();
        _UnitIconsSide = new Dictionary<string, Texture>();
        _WeaponIconsBig = new Dictionary<string, Texture>();
        _MouseCursors = new Dictionary<MouseCursorId, MouseCursor>();
        // Registering Default here lets ResetMouseCursor and OnGameStateChanged switch to it
        // later. Registration also stamps the cursor's id.
        RegisterMouseCursor(MouseCursorId.Default, MouseCursorNormal);
    }

    void Start()
    {
        // Materials are built here and not in AwakeDone, so they use colour values set after
        // Awake.
        CreateMaterials();
        UnitySingleton<GameManager>.Instance.OnGameStateChanged += OnGameStateChanged;
    }

    void OnGUI()
    {
        // The second condition is nested under this one, so software drawing happens only without
        // a hardware cursor and with a current cursor that has an image.
        if (!UseHardwareCursor)
        if (OverrideMouseCursor && CurrentMouseCursor != null && CurrentMouseCursor.image != null)
        {
            // Negative depth puts this GUI call above GUI drawn at higher depth values.
            GUI.depth = -100;    //make sure it drawn ontop of everything
            // Example: mouse at (100, 200), hotSpot (4, 4) and size 32x32 give a rect at (96, 196)
            // sized 32x32, so the hotspot lands on the pointer.
            Rect rect = new Rect(Event.current.mousePosition.x - CurrentMouseCursor.hotSpot.x, Event.current.mousePosition.y - CurrentMouseCursor.hotSpot.y, MouseCursorSize.x, MouseCursorSize.y);
            GUI.DrawTexture(rect, CurrentMouseCursor.image, ScaleMode.ScaleToFit, true);
        }
    }

    /// <summary>
    /// Builds one material per purpose, eleven in total. All share the same shader and texture and
    /// differ only in tint colour.
    /// </summary>
    private void CreateMaterials()
    {
        // The shader is looked up by name, so it must be included in the build for Find to return
        // it.
        Shader unlitAlphaShader = Shader.Find("UnlitAlpha");

        WeaponRangeAirMaterial = new Material(unlitAlphaShader);
        WeaponRangeAirMaterial.color = WeaponRangeAirColor;
        WeaponRangeAirMaterial.mainTexture = MaterialTex;

        WeaponRangeSurfaceMaterial = new Material(unlitAlphaShader);
        WeaponRangeSurfaceMaterial.color = WeaponRangeSurfaceColor;
        WeaponRangeSurfaceMaterial.mainTexture = MaterialTex;

        WeaponRangeLandMaterial = new Material(unlitAlphaShader);
        WeaponRangeLandMaterial.color = WeaponRangeLandColor;
        WeaponRangeLandMaterial.mainTexture = MaterialTex;

        WeaponRangeSubMaterial = new Material(unlitAlphaShader);
        WeaponRangeSubMaterial.color = WeaponRangeSubColor;
        WeaponRangeSubMaterial.mainTexture = MaterialTex;

        AircraftRangeMaterial = new Material(unlitAlphaShader);
        AircraftRangeMaterial.color = AircraftRangeColor;
        AircraftRangeMaterial.mainTexture = MaterialTex;

        RadarRangeMaterial = new Material(unlitAlphaShader);
        RadarRangeMaterial.color = RadarRangeColor;
        RadarRangeMaterial.mainTexture = MaterialTex;

        WaypointMaterial = new Material(unlitAlphaShader);
        WaypointMaterial.color = WaypointColor;
        WaypointMaterial.mainTexture = MaterialTex;

        DetectionRegionMaterial = new Material(unlitAlphaShader);
        DetectionRegionMaterial.color = DetectionRegionColor;
        DetectionRegionMaterial.mainTexture = MaterialTex;

        TargetLineMaterial = new Material(unlitAlphaShader);
        TargetLineMaterial.color = TargetLineColor;
        TargetLineMaterial.mainTexture = MaterialTex;

        BearingLineMaterial = new Material(unlitAlphaShader);
        BearingLineMaterial.color = BearingLineColor;
        BearingLineMaterial.mainTexture = MaterialTex;

        JammingLineMaterial = new Material(unlitAlphaShader);
        JammingLineMaterial.color = JammingLineColor;
        JammingLineMaterial.mainTexture = MaterialTex;
    }



    public Texture GetUnitIconBig(string unitModelFileName)
    {
        // Cache hit returns the stored texture, even a null from an earlier failed load.
        if (_UnitIconsBig.ContainsKey(unitModelFileName))
            return _UnitIconsBig[unitModelFileName];

        // Example: model file name "frigate" loads "3DIcons/icon_frigate_3D".
        Texture tex = (Texture)Resources.Load("3DIcons/icon_" + unitModelFileName + "_3D");
        _UnitIconsBig.Add(unitModelFileName, tex);
        return tex;
    }

    /// <summary>
    /// Convenience overload that keys the lookup by the class's model file name.
    /// </summary>
    public Texture GetUnitIconBig(UnitClass unitClass)
    {
        return GetUnitIconBig(unitClass.UnitModelFileName);
    }

    public Texture GetUnitIconSide(string unitModelFileName)
    {
        if (_UnitIconsSide.ContainsKey(unitModelFileName))
            return _UnitIconsSide[unitModelFileName];

        // Same caching scheme as the big icon, with the "UnitIconsSide/icon_<name>_side" path.
        Texture tex = (Texture)Resources.Load("UnitIconsSide/icon_" + unitModelFileName + "_side");
        _UnitIconsSide.Add(unitModelFileName, tex);
        return tex;
    }

    public Texture GetUnitIconSide(UnitClass unitClass)
    {
        return GetUnitIconSide(unitClass.UnitModelFileName);
    }

    /// <summary>
    /// Picks a weapon icon from what the weapon does. It returns null for a null weapon, and the
    /// result is cached per weapon class Id.
    /// </summary>
    public Texture GetWeaponIconBig(WeaponClass weaponClass)
    {
        if (weaponClass == null)
            return null;

        if (_WeaponIconsBig.ContainsKey(weaponClass.Id))
            return _WeaponIconsBig[weaponClass.Id];

        Texture2D tex = null;

        // Ordinary weapons are told apart by whether firing spawns a unit. Weapons with special
        // orders go by the order type in the else branch.
        if (weaponClass.SpecialOrders == SpecialOrders.None)
        {
            if (weaponClass.SpawnsUnitOnFire)
            {
                // The spawned unit's class decides between the bomb and missile/torpedo icons.
                UnitClass unitClass = UnitySingleton<GameManager>.Instance.GetUnitClass(weaponClass.SpawnUnitClassId);
                if (unitClass != null)
                {
                    if (unitClass.IsBallistic)
                    {
                        tex = (Texture2D)Resources.Load("Icons/20_wep_bomb");
                    }
                    else if (unitClass.IsMissileOrTorpedo)
                    {
                        // Surface and land targeting win over air. For example, a missile that can
                        // hit both air and surface targets gets the surface-strike icon.
                        if (weaponClass.CanTargetSurface || weaponClass.CanTargetLand)
                        {
                            tex = (Texture2D)Resources.Load("Icons/21_wep_RBS");
                        }
                        else if (weaponClass.CanTargetAir)
                        {
                            tex = (Texture2D)Resources.Load("Icons/22_wep_missile_boeing");
                        }
                        else if (weaponClass.CanTargetSubmarine)
                        {
                            tex = (Texture2D)Resources.Load("Icons/45_torpedo");
                        }
                    }
                }
                else
                {
                    // A spawned class that cannot be found still yields an icon, the air missile
                    // one, after the warning is logged.
                    Debug.LogWarning("Unable to find unit spawn class: " + weaponClass.SpawnUnitClassId);
                    tex = (Texture2D)Resources.Load("Icons/22_wep_missile_boeing");
                }
            }
            else
            {
                // Weapons that spawn nothing are shown as cannons.
                tex = (Texture2D)Resources.Load("Icons/25_wep_cannon");
            }
        }
        else
        {
            // All three radar and electronic orders share one icon. Any other special order leaves
            // tex null, and that null is cached.
            switch (weaponClass.SpecialOrders)
            {
                case SpecialOrders.DropMine:
                    tex = (Texture2D)Resources.Load("Icons/36_mine_icon");
                    break;

                case SpecialOrders.DropSonobuoy:
                    tex = (Texture2D)Resources.Load("Icons/38_drop_sonarbouy");
                    break;

                case SpecialOrders.JamRadar:
                    tex = (Texture2D)Resources.Load("Icons/39_radar_jammingV1");
                    break;

                case SpecialOrders.DistortRadar:
                    tex = (Texture2D)Resources.Load("Icons/39_radar_jammingV1");
                    break;

                case SpecialOrders.ElectronicWarfare:
                    tex = (Texture2D)Resources.Load("Icons/39_radar_jammingV1");
                    break;
            }
        }

        // The cache entry is stored even when tex is null. Because of the lookup above, Add is
        // reached only for an Id not yet cached.
        _WeaponIconsBig.Add(weaponClass.Id, tex);
        return tex;
    }

    /// <summary>
    /// Unlike the other icon getters, this one is not cached and calls Resources.Load on every
    /// call. A null unit or an unlisted unit type gives null.
    /// </summary>
    public Texture GetUnitTypeIcon(BaseUnit unit)
    {
        if (unit != null)
        {
            switch (unit.UnitType)
            {
                case UnitType.Aircraft:
                    // Only the large fixed-wing radar classification gets the large aircraft icon.
                    // Every other aircraft classification uses the small one.
                    if (unit.DetectionClassification == DetectionClassification.RadarSignatureAircraftFixedWingLarge)
                        return (Texture)Resources.Load("Icons/unit_type_aircraft_large");
                    else
                        return (Texture)Resources.Load("Icons/unit_type_aircraft_small");
                case UnitType.Helicopter:
                    return (Texture)Resources.Load("Icons/unit_type_helicopter");
                case UnitType.Submarine:
                    return (Texture)Resources.Load("Icons/unit_type_submarine");
                case UnitType.Ship:
                    // Ships are sized by radar classification. Under 50 m gives a small ship and
                    // 50 to 100 m a frigate. Any other classification means cargo ship if the unit
                    // supports fleet transportation, otherwise carrier.
                    switch (unit.DetectionClassification)
                    {
                        case DetectionClassification.RadarSignatureLessThan50m:
                            return (Texture)Resources.Load("Icons/unit_type_small_ship");
                        case DetectionClassification.RadarSignature50To100m:
                            return (Texture)Resources.Load("Icons/unit_type_frigate");
                        default:

                            if (unit.SupportsRole(Role.UFleetTransportation))
                            {
                                return (Texture)Resources.Load("Icons/unit_type_cargo_ship");
                            }

                            return (Texture)Resources.Load("Icons/unit_type_carrier");
                    }
                case UnitType.BattleGroup:
                    return (Texture)Resources.Load("Icons/01_base_icon");
            }
        }

        return null;
    }






    /// <summary>
    /// Applies a registered cursor. A request is a no-op when OverrideMouseCursor is false or the
    /// id is neither None nor registered.
    /// </summary>
    public void SetMouseCursor(MouseCursorId id)
    {
        if (OverrideMouseCursor)
        {
            // An attack cursor is replaced by Stop while the player may not open fire, so Stop
            // must be registered for this substitution to show anything.
            if (id == MouseCursorId.AttackAction && !UnitySingleton<GameManager>.Instance.IsPlayerPermittedToOpenFire) id = MouseCursorId.Stop;

            // None hides the system cursor and clears CurrentMouseCursor, so OnGUI draws nothing
            // either.
            if (id == MouseCursorId.None)
            {
                Screen.showCursor = false;
                CurrentMouseCursor = null;
            }
            else if (_MouseCursors.ContainsKey(id))
            {
                // With hardware cursors the cursor is chosen by its numeric id, which must match
                // the id used in RegisterMouseCursor.
                if (UseHardwareCursor)
                {
                    HardwareCursors.SetCurrentCursor((int)id);
                    Screen.showCursor = true;
                }
                else
                {
                    Screen.showCursor = false;
                }
                // Set in both modes. OnGUI only draws it in software mode.
                CurrentMouseCursor = _MouseCursors[id];   
            }
        }
    }

    /// <summary>
    /// Ignores null cursors and cursors still marked Invalid, meaning ones that never got an id.
    /// Everything else goes through the id overload.
    /// </summary>
    public void SetMouseCursor(MouseCursor cursor)
    {
        if (cursor != null)
        {
            if (cursor.id != MouseCursorId.Invalid)
            {
                SetMouseCursor(cursor.id);
            }
        }
    }

    public void RegisterMouseCursor(MouseCursorId id, MouseCursor cursor)
    {
        // The hardware cursor file is loaded at registration time, so UseHardwareCursor must be
        // set before cursors are registered.
        if(UseHardwareCursor)
            HardwareCursors.InitializeCursor((int)id, GetCursorPath(cursor));

        cursor.id = id;
        // The indexer replaces any cursor already registered under the same id instead of
        // throwing.
        _MouseCursors[id] = cursor;
    }

    static string GetCursorPath(MouseCursor cursor)
    {
        if (Application.isEditor)
        {
            // In the editor the .cur file is read from AssetsRaw/Resources/Cursors beside the
            // Assets folder. In a build it comes from Data/Cursors under the application path.
            // Both paths use the cursor image's name.
            return Application.dataPath + "/../AssetsRaw/Resources/Cursors/" + cursor.image.name + ".cur";
        }
        else
        {
            return GameManager.GetApplicationPath() + "/Data/Cursors/" + cursor.image.name + ".cur";
        }
    }

    /// <summary>
    /// The gui gets invalidated a lot, especially when turns are completed
    /// 
    /// This resets the universal GUI elements, and is *NOT* a complete replacement of a client reset
    /// </summary>
    public void Reset()
    {
        // The game screen reset is skipped when no game screen instance exists, for example
        // outside a game.
        if (iGUICode_Game.Instance != null)
        {
            iGUICode_Game.Instance.Reset();
        }


        // reset the bucket of icons
        _UnitIconsBig.Clear();
        // Clearing forces the next icon request to call Resources.Load again, including for keys
        // that had cached nulls.
        _UnitIconsSide.Clear();
        _WeaponIconsBig.Clear();

        // Goes through SetMouseCursor, so it has no effect when OverrideMouseCursor is false.
        ResetMouseCursor();
    }

    public void ResetMouseCursor()
    {
        SetMouseCursor(MouseCursorId.Default);
    }

    /// <summary>
    /// Entering the menu or an active game restores the default cursor. Other states keep whatever
    /// cursor is set.
    /// </summary>
    void OnGameStateChanged(EClientGameState newState)
    {
        switch (newState)
        {
            case EClientGameState.Menu:
            case EClientGameState.GameActive:
                SetMouseCursor(MouseCursorId.Default);
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// Dispatches one GameUiControl by its type. Id holds a unit id, a language key, a GUI element
    /// variable name or a class id, depending on the type.
    /// </summary>
    public void HandleGameUiControl(GameUiControl gameUiControl)
    {
        switch (gameUiControl.GameUiControlType)
        {
            case GameUiControlType.FollowPlayerUnit:
                // An unknown player unit id is ignored silently.
                Unit followUnit = UnitManager.Instance.GetPlayerUnit(gameUiControl.Id);
                if (followUnit != null)
                {
                    CameraManager.Instance.SetCameraFocus(followUnit);
                }
                break;
            case GameUiControlType.SelectPlayerUnit:
                Unit followSelectUnit = UnitManager.Instance.GetPlayerUnit(gameUiControl.Id);
                if (followSelectUnit != null)
                {
                    UnitManager.Instance.Select(followSelectUnit);
                    CameraManager.Instance.SetCameraFocus(followSelectUnit);
                }
                break;
            case GameUiControlType.ShowMessageBox:
                // Id is a localisation key, and the box shows the translated text.
                iGUISmartPrefab_MessageBox.Create(Language.Get(gameUiControl.Id));
                break;
            case GameUiControlType.AddSatMackerMarker:
                if (gameUiControl.Position != null)
                {
                    // The ortho coordinates are computed on the position before it is converted to
                    // satellite map space.
                    gameUiControl.Position.CalculateOrthoCoordinates();
                    Vector3 satMapMarkerPosition = gameUiControl.Position.ToSatMapPosition();
                    SatelliteMapManager.AddMapMarker(satMapMarkerPosition);
                }
                break;
            case GameUiControlType.ClearSatMarkerMarkers:
                SatelliteMapManager.ClearMapMarkers();
                break;
            case GameUiControlType.HighlightGuiElement:
                // A non-empty Id highlights the element with that variable name. An empty Id
                // removes every highlight in the scene.
                if (!string.IsNullOrEmpty(gameUiControl.Id))
                {
                    iGUI.iGUIElement element = FindGUIElement(iGUIRoot.instance, gameUiControl.Id);
                    if (element != null)
                    {
                        // The highlight pulses and is wired to the element's click or
                        // time-compression callback. The callback handler is only hooked up for
                        // buttons and the game speed control.
                        iGUIHighlightElement highlight = iGUIRoot.instance.addElement<iGUIHighlightElement>();
                        highlight.pulse = true;
                        highlight.setHighlightElement(element);

                        if (element is iGUIButton)
                        {
                            iGUIButton button = element as iGUI.iGUIButton;
                            button.clickCallback += highlight.callbackHandler;
                        }
                        else if (element is iGUIGameSpeed)
                        {
                            iGUIGameSpeed gameSpeed = element as iGUIGameSpeed;
                            gameSpeed.timeCompressionChangeCallback += highlight.callbackHandler;
                        }
                    }
                }
                else
                {
                    // Every scene object of the highlight type is destroyed, including ones not
                    // created through this method.
                    iGUIHighlightElement[] elements = GameObject.FindSceneObjectsOfType(typeof(iGUIHighlightElement)) as iGUIHighlightElement[];
                    if (elements != null)
                    {
                        foreach (iGUIHighlightElement element in elements)
                            element.destroy();
                    }
                }
                break;
            case GameUiControlType.ClassSelectedEventTrigger:
                // The new object is not stored. The event subscription made in its constructor
                // keeps it alive until it unsubscribes.
                new UnitClassSelectedEventTrigger(gameUiControl.Id, gameUiControl.Tag);
                break;
        }
    }

    /// <summary>
    /// One-shot listener. It waits for a unit of the given class to be selected, then sends the
    /// trigger signal once. Several triggers for the same class each fire on that selection.
    /// </summary>
    private class UnitClassSelectedEventTrigger
    {
        string _ClassId;
        string _TriggerId;

        public UnitClassSelectedEventTrigger(string classId, string triggerId)
        {
            _ClassId = classId;
            _TriggerId = triggerId;
            UnitManager.Instance.OnUnitSelected += OnUnitSelected;
        }

        void OnUnitSelected(BaseUnit unit)
        {
            //inefficient for quick push button events, but the user will rarely see it
            if (unit.ClassId == _ClassId)
            {
                // Unsubscribing first ensures the trigger signal is sent only once for this
                // object.
                UnitManager.Instance.OnUnitSelected -= OnUnitSelected;
                UnitySingleton<OrderManager>.Instance.SendEventTriggerSignal(_TriggerId);
            }
        }
    }

    /// <summary>
    /// Depth-first search by variableName, starting at element itself and going through children in
    /// order. It returns the first match, or null when nothing matches.
    /// </summary>
    private iGUIElement FindGUIElement(iGUIElement element, string variableName)
    {
        if (element.variableName == variableName)
            return element;

        for (int i = 0; i < element.itemCount; i++)
        {
            if (element.items[i].variableName == variableName)
                return element.items[i];

            iGUIElement er = FindGUIElement(element.items[i], variableName);
            if (er != null)
                return er;
        }

        return null;
    }

    public Texture GetBattleReportEventIcon(BattleDamageReport report)
    {
        Texture icon = null;

        // The checks run in priority order. For example, a report that is both destroyed and hit
        // shows the destroyed icon. A report matching none of them gets the stop icon.
        if (report.IsTargetPlatformDestroyed)
            icon = (Texture)Resources.Load("Icons/unit_destroyed_V2");
        else if (report.IsMissileOutOfFuel)
            icon = (Texture)Resources.Load("GUI/Icons/icon_missile_out_of_fuel");
        else if (report.IsTargetHit)
            icon = (Texture)Resources.Load("Icons/unit_damage_V2");
        else if (report.IsProjectileSoftKilled)
            icon = (Texture)Resources.Load("Icons/projectile_soft_killed");
        else
            icon =(Texture) Resources.Load("GUI/Icons/icon_stop");

        return icon;
    }
    
    /// <summary>
    /// Only Minor, Major and Huge have icons. Any other level returns null.
    /// </summary>
    public Texture GetFireLevelIcon(FireLevel fireLevel)
    {
        switch (fireLevel)
        {
            case FireLevel.Minor:
                return Resources.Load("Icons/icon_fire_minor") as Texture;
            case FireLevel.Major:
                return Resources.Load("Icons/icon_fire_major") as Texture;
            case FireLevel.Huge:
                return Resources.Load("Icons/icon_fire_severe") as Texture;
        }

        return null;
    }
    /// <summary>
    /// True when a unit of the group has used its bingo fuel.
    /// </summary>
    public bool isUnitLowOnFuel(Group group)
    {
        // Only player Unit instances count, and bingo fuel counts as used at 100 percent or more.
        // An empty group returns false.
        foreach (BaseUnit unit in group.Units)
        {
            Unit playerUnit = unit as Unit;
            if (playerUnit != null && playerUnit.BingoFuelPercent >= 100)
                return true;
        }
        return false;
    }
}
