using System;
using System.Linq;
using UnityEngine;

using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;

using RALRENOR.NavalWar.NWData.OrderSystem;

/// <summary>
/// Manager for all input related to the naval war game.
/// </summary>
[AddComponentMenu("Manager/Input Manager")]
public class InputManager : UnitySingleton<InputManager>
{
    #region Properties + Components

    public UnityEngine.GameObject Map;

    public UnityEngine.Color SelectionLineColor = UnityEngine.Color.white;
    public UnityEngine.Color ActionLineColor = UnityEngine.Color.red;

    public UnityEngine.Texture SelectionLineMaterialTex;

    /// <summary>
    /// Holds the last wp- and identify button toggle states.
    /// Used when LSHIFT keydown event is triggered.
    /// </summary>
    private bool _waypointToggleButtonValue;

    // mouse down position on map
    private UnityEngine.Vector3 _MouseDownPositionSatMap;

    // mouse position on map
    public UnityEngine.Vector3 MousePositionSatMap { get; private set; }

    /// <summary>
    /// Last known mouse position.
    /// </summary>
    private UnityEngine.Vector3 _MousePosition;

    /// <summary>
    /// Mouse is over satellite map indicator.
    /// </summary>
    private bool _MouseOverSatelliteMap;
    public bool MouseOverSatelliteMap
    { 
        get
        {
            return _MouseOverSatelliteMap;
        }
        
        set
        {
            if (_MouseOverSatelliteMap != value)
            {
                _MouseOverSatelliteMap = value;
                if (_MouseOverSatelliteMap)
                {
                    MouseOverUnitIcon = null;
                    MouseOverGroupIcon = null;
                    MouseOverWaypointIcon = null;

                    MouseOverEnemy = false;
                    MouseOverUnknown = false;
                }
            }
        }    
    }

    /// <summary>
    /// Mouse is over enemy icon.
    /// </summary>
    private bool MouseOverEnemy { get; set; }

    /// <summary>
    /// Mouse is over undetected icon.
    /// </summary>
    private bool MouseOverUnknown { get; set; }

    /// <summary>
    /// The material used for drawing the actual line.
    /// </summary>
    private UnityEngine.Material _SelectionLineMaterial;

    // the line used for drawing actions and selection
    private VectorLine _SelectionLine;

    /// <summary>
    /// Cached ref to the currently moused over unit icon.
    /// Auto sets this object's MouseOverSatelliteMap indicator to false.
    /// Null if not mouse over unit.
    /// </summary>
    private BaseUnitSatMapIcon _MouseOverUnitIcon;
    private BaseUnitSatMapIcon MouseOverUnitIcon
    {
        get { return _MouseOverUnitIcon; }
        set
        {
            if (_MouseOverUnitIcon != value)
            {
                // make the previously moused over icon look normal
                if (_MouseOverUnitIcon != null)
                {
                    _MouseOverUnitIcon.SetSize(SatIconSize.Normal);
                }
                
                _MouseOverUnitIcon = value;

                // auto update properties
                if (_MouseOverUnitIcon != null)
                {
                    MouseOverSatelliteMap = false;
                    MouseOverGroupIcon = null;
                    MouseOverWaypointIcon = null;

                    // update instance
                    MouseOverEnemy = _MouseOverUnitIcon.Unit != null && _MouseOverUnitIcon.Unit.IsEnemy;
                    MouseOverUnknown = _MouseOverUnitIcon.Unit != null && !_MouseOverUnitIcon.Unit.IsIdentified;

                    // make the new moused over icon look big
                    _MouseOverUnitIcon.SetSize(SatIconSize.Large);
                }
            }
        }
    }

    private BaseGroupSatMapIcon _MouseOverGroupIcon;
    private BaseGroupSatMapIcon MouseOverGroupIcon
    {
        get
        {
            return _MouseOverGroupIcon;
        }
        set
        {
            if (_MouseOverGroupIcon != value)
            {
                // make the previously moused over icon look normal
                if (_MouseOverGroupIcon != null)
                {
                    _MouseOverGroupIcon.SetSize(SatIconSize.Normal);
                }

                _MouseOverGroupIcon = value;

                // auto update properties
                if (_MouseOverGroupIcon != null)
                {
                    MouseOverSatelliteMap = false;
                    MouseOverUnitIcon = null;
                    MouseOverWaypointIcon = null;

                    // update instance
                    MouseOverEnemy = _MouseOverGroupIcon.Group != null && _MouseOverGroupIcon.Group.IsEnemy;
                    MouseOverUnknown = _MouseOverGroupIcon.Group != null && !_MouseOverGroupIcon.Group.IsIdentified;

                    // make the new moused over icon look big
                    _MouseOverGroupIcon.SetSize(SatIconSize.Large);
                }
            }
        }
    }

    /// <summary>
    /// Cached ref to the currently moused over waypoint icon.
    /// Auto sets this object's MouseOverSatelliteMap indicator to false.
    /// Null if not mouse over waypoint.
    /// </summary>
    private WaypointSatMapIcon _MouseOverWaypointIcon;
    private WaypointSatMapIcon MouseOverWaypointIcon
    {
        get { return _MouseOverWaypointIcon; }
        set 
        {
            if (_MouseOverWaypointIcon != value)
            {
                // make the previously moused over icon look normal
                if (_MouseOverWaypointIcon != null)
                {
                    _MouseOverWaypointIcon.SetSize(SatIconSize.Normal);
                }

                _MouseOverWaypointIcon = value;

                // auto update properties
                if (_MouseOverWaypointIcon != null)
                {
                    _MouseOverWaypointIcon.SetSize(SatIconSize.Large);
                    MouseOverSatelliteMap = false;
                    MouseOverUnitIcon = null;
                    MouseOverGroupIcon = null;
                }    
            }
        }
    }

    #endregion

    protected override void CopyFieldsToInstance()
    {
        UnitySingleton<InputManager>.Instance.Map = Map;
    }

    #region MonoBehaviour Members

    private void Start()
    {
        ClearSelectionBox();

        // hook into events
        UnitManager.Instance.OnUnitRemoved += OnUnitRemoved;
        UnitManager.Instance.OnGroupRemoved += OnGroupRemoved;

        // create the line material
        _SelectionLineMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("UnlitAlpha"));
        _SelectionLineMaterial.mainTexture = SelectionLineMaterialTex;
    }

    protected override void OnDestroyDone()
    {
        if (UnitManager.Instance != null)
        {
            UnitManager.Instance.OnUnitRemoved -= OnUnitRemoved;
            UnitManager.Instance.OnGroupRemoved -= OnGroupRemoved;
        }
    }


    /// <summary>
    /// Update the game manager.
    /// </summary>
    private void Update()
    {
        if (iGUICode_Game.Instance != null)
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftShift))
            {
                // store battle state and assume the enabled state for waypoints
                _waypointToggleButtonValue = iGUICode_Game.Instance.moveWaypointToggleBtn.value;
                iGUICode_Game.Instance.moveWaypointToggleBtn.value = true;
            }
            else if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftShift))
            {
                // reassume the battle button state from when left shift was pressed
                iGUICode_Game.Instance.moveWaypointToggleBtn.value = _waypointToggleButtonValue;
            }

            // keys typed into the chat are no shortcuts
            bool isChatOpen = iGUICode_Game.Instance.chatTextField.enabled;

            if (!isChatOpen && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space))
            {
                // go to ticker item when user hits space bar.
                iGUICode_Game.Instance.eventTicker.GoToLastEvent(true);
            }

            if (!isChatOpen && (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Plus) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.KeypadPlus)))
            {
                iGUICode_Game.Instance.IncreaseGameSpeed();
            }
            else if (!isChatOpen && (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Minus) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.KeypadMinus)))
            {
                iGUICode_Game.Instance.DecreaseGameSpeed();
            }

            if (iGUICode_Game.Instance.IsMouseOverSatelliteMap)
            {
                ProcessSatMapInput();

                // assign any tooltips
                iGUI.iGUIRoot root = iGUICode_Game.Instance.gameUIRoot;
                
                if (MouseOverUnitIcon != null)
                    root.tooltip = MouseOverUnitIcon.Unit.GetSatMapTooltip();
                else if (MouseOverGroupIcon != null)
                    root.tooltip = MouseOverGroupIcon.Group.GetSatMapTooltip();
                else if (MouseOverWaypointIcon != null)
                    root.tooltip = "Waypoint";
            }
            else
            {
                ClearSelectionBox();
            }
        }
    }

    #endregion

    /// <summary>
    /// Handles sat map selection and actions.
    /// </summary>
    private void ProcessSatMapInput()
    {
        // process mouse over event
        CheckMouseOverSatMap();

        // process input related to mouse down
        if (UnityEngine.Input.GetMouseButtonDown(0) || UnityEngine.Input.GetMouseButtonDown(1))
        {
            _MouseDownPositionSatMap = MousePositionSatMap;
        }

        // process selection and weapons launch/specialorders
        if (UnityEngine.Input.GetMouseButtonUp(0) && _MouseDownPositionSatMap != MousePositionSatMap)
        {
            bool selected = false;

            // found a unit - now select it and its group if there is one
            // and the group was not previously active
            
            UnityEngine.Bounds bounds = new UnityEngine.Bounds();
            if (_SelectionLine.vectorObject != null)
            {
                bounds = _SelectionLine.vectorObject.renderer.bounds;
                bounds.size = new UnityEngine.Vector3(bounds.size.x, 100, bounds.size.z);
            }

            bool selectionStarted = false;

            // add selected units to selection
            bool shiftPressed = UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift);
            foreach (BaseUnit unit in UnitManager.Instance.AllUnits)
            {
                if (unit.IsGroupMainUnit || unit.Graphics.IsSatMapIconVisible)
                {
                    // check if the unit's sat map position is inside the selection bounds
                    if (bounds.Contains(unit.SatMapPosition))
                    {
                        bool unitInvisibleGroupActive = unit.Group != null &&
                            unit.Group.Graphics != null &&
                            unit.Group.Graphics.IsSatMapIconVisible;
                        
                        if (shiftPressed)
                        {
                            // if shift is pressed, toggle
                            if (unit.IsSelected)
                            {
                                UnitManager.Instance.Deselect(unit);
                                selected = true;
                            }
                            else
                            {
                                UnitManager.Instance.Select(unit, true, unitInvisibleGroupActive);
                                selected = true;
                            }
                        }
                        else
                        {
                            // clear selection before selecting units first time
                            if (!selectionStarted)
                            {
                                UnitManager.Instance.ClearSelection();
                                selectionStarted = true;
                            }

                            // otherwise select
                            UnitManager.Instance.Select(unit, true, unitInvisibleGroupActive);
                            selected = true;
                        }
                    }
                }
            }

            // unmark the selection box
            ClearSelectionBox();

            if (selected)
            {
                return;
            }
        }

        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            if (MouseOverSatelliteMap)
            {
                // found nothing - clear selection
                UnitManager.Instance.ClearSelection();
            }
            else if (MouseOverGroupIcon != null)
            {
                // found a group icon - select the group's main unit as only means of selecting groups.
                MouseOverGroupIcon.Group.MainUnit.IsSelected = false;
                UnitManager.Instance.Select(MouseOverGroupIcon.Group.MainUnit, UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift), true);
            }
            else if (MouseOverUnitIcon != null)
            {
                // found a unit icon - select it
                UnitManager.Instance.Select(MouseOverUnitIcon.Unit, UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift));
            }
        }

        // process actions
        if (UnityEngine.Input.GetMouseButtonUp(1) && _MouseDownPositionSatMap != MousePositionSatMap)
        {
            bool actioned = false;

            switch (OrderManager.Instance.CurrentOrder)
            {
                case OrderManager.OrderType.Formation:
                case OrderManager.OrderType.Attack:
                case OrderManager.OrderType.Sensors:
                    break;

                case OrderManager.OrderType.None:
                case OrderManager.OrderType.Move:
                    // move selected unit(s) (if any) to mouse position
                    if (UnitManager.Instance.SelectedUnits.OfType<Unit>().Any())
                    {
                        Region region = GetMouseRegion();
                        foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                        {
                            // check if the unit is an active part of a group
                            // i.e. the unit's group's main unit is selected
                            bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                            OrderManager.Instance.MoveRecurring(unit, region, unitInGroupActive);
                        }
                        actioned = true;
                    }
                    break;

                case OrderManager.OrderType.Launch:
                    // launch selected unit(s) (if any) to mouse position
                    Region launchRegion = GetMouseRegion();
                    foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                    {
                        // check if the unit is an active part of a group
                        // i.e. the unit's group's main unit is selected
                        bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                        OrderManager.Instance.Launch(unit, launchRegion, unitInGroupActive);
                    }
                    actioned = true;
                    break;

                case OrderManager.OrderType.SpecialOrders:
                    // drop sonobuoy fields
                    if (OrderManager.Instance.CurrentSpecialOrder == GameConstants.SpecialOrders.DropSonobuoy)
                    {

                        // get the number of meters that was dragged
                        UnityEngine.Bounds sonobuoyFieldRect = _SelectionLine.vectorObject.renderer.bounds;
                        float sonobuoyFieldRadiusInMeters = CoordinateHelper.CalculateDistanceInKm(sonobuoyFieldRect.center.ToCoordinate(), _MouseDownPositionSatMap.ToCoordinate(), 1000f);

                        if (sonobuoyFieldRadiusInMeters < 5000f)
                        {
                            UnitySingleton<MessageManager>.Instance.CreateMessage(
                                string.Format(Language.Get("UNIT_ORDER_DROP_SONOBUOY_AREA_FAIL"), 5 + Language.Get("UNIT_TYPE_KM2_SHORT").ToLower()),
                                MessageType.UnitOrderFailed,
                                GameConstants.Priority.P2HighGreen);
                        }
                        else
                        {
                            // deploy sonobuoy fields on selected and capable unit(s)
                            // store selection info from sliders and buttons in iGuicode_game
                            foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                            {
                                SpecialOrder(unit, sonobuoyFieldRect.center, OrderManager.Instance.CurrentSpecialOrder, sonobuoyFieldRadiusInMeters);
                            }
                        }

                        actioned = true;
                    }
                    break;

                default:
                    break;
            }

            // unmark the selection box
            ClearSelectionBox();

            if (actioned)
            {
                return;
            }
        }

        if (UnityEngine.Input.GetMouseButtonUp(1))
        {
            switch (OrderManager.Instance.CurrentOrder)
            {
                case OrderManager.OrderType.Move:
                    // move unit
                    //
                    // check if shifted LMB down
                    bool recurring = !iGUICode_Game.Instance.moveWaypointToggleBtn.value;
                    foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                    {
                        // check if the unit is an active part of a group
                        // i.e. the unit's group's main unit is selected
                        bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                        if (_MouseOverWaypointIcon != null && _MouseOverWaypointIcon.Waypoint.Owner == unit && !_MouseOverWaypointIcon.Waypoint.IsLastWaypoint())
                        {
                            // click on last waypoint = do nothing
                            //
                            // "..a waypoint of the same unit...", although if we remove this, the symbols 
                            // have to be updated to check that, too
                            //
                            // move recurring to waypoint - there need no new waypoint be added as we are waypointing to it.
                            OrderManager.Instance.MoveRecurring(unit, _MouseOverWaypointIcon.Waypoint, unitInGroupActive);
                        }
                        else if (_MouseOverUnitIcon != null && _MouseOverUnitIcon.Unit == unit && unit.Waypoints.Count > 0)
                        {
                            // create a new waypoint from the current position of the moused over unit and add it as the first waypoint in the list
                            Waypoint newWp = new Waypoint(new WaypointInfo(unit.Position), unit);
                            unit.Waypoints.Insert(0, newWp);

                            // move recurring to newly created waypoint
                            OrderManager.Instance.MoveRecurring(unit, newWp, unitInGroupActive);
                        }
                        else if (unit.IsAircraft && _MouseOverUnitIcon != null && _MouseOverUnitIcon.Unit is Unit &&
                            _MouseOverUnitIcon.Unit != unit && _MouseOverUnitIcon.Unit.HasRunway)
                        {
                            // order aircraft to RTB at moused over friendly runway unit
                            OrderManager.Instance.SetHomeBase(unit, _MouseOverUnitIcon.Unit as Unit, unitInGroupActive);
                        }
                        else
                        {
                            // move unit to mouse position
                            OrderManager.Instance.Move(unit, MousePositionSatMap, unitInGroupActive, recurring);
                        }
                    }
                    break;

                case OrderManager.OrderType.Attack:

                    // get the current targeting state from the UI
                    GameConstants.EngagementOrderType engType = iGUICode_Game.Instance.GetBattleEngagementOrderType();
                    GameConstants.EngagementStrength engStrength =  iGUICode_Game.Instance.GetBattleEngagementStrength();

                    // if toggled to bearing, use, the strength has no meaning and should be unused
                    if (iGUICode_Game.Instance.GetBattleEngagementIsBearingAttack())
                    {
                        // get bearing attack for each selected unit
                        foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                        {
                            // check if the unit is an active part of a group
                            // i.e. the unit's group's main unit is selected
                            bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                            OrderManager.Instance.BearingAttack(unit, MousePositionSatMap, engStrength, unitInGroupActive, false);
                        }
                    }
                    else
                    {
                        // attack target order - we have to have a target to attack
                        DetectedUnit target = null;
                        bool targetGroup = false;

                        // get attack target including the target group toggle flag from battle UI if attacking
                        GetDetectedUnitTarget(ref target, ref targetGroup);

                        if (target != null)
                        {
                            // dentify target?
                            bool id = iGUICode_Game.Instance.battleIdentifyToggleBtn.value;

                            // attack
                            foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                            {
                                // check if the unit is an active part of a group
                                // i.e. the unit's group's main unit is selected
                                bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                                OrderManager.Instance.Attack(unit, target, engType, engStrength, unitInGroupActive, targetGroup, id);
                            }
                        }
                    }
                    break;

                case OrderManager.OrderType.Launch:

                    // launch order - launch selected weapons at point clicked
                    if (_MouseOverSatelliteMap)
                    {
                        // launch at mouse position order
                        foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                        {
                            // check if the unit is an active part of a group
                            // i.e. the unit's group's main unit is selected
                            bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                            OrderManager.Instance.Launch(unit, MousePositionSatMap, unitInGroupActive);
                        }
                    }
                    else
                    {
                        // we have to have a target to attack
                        DetectedUnit target = null;
                        bool targetGroup = false;

                        // get attack target
                        GetDetectedUnitTarget(ref target, ref targetGroup);

                        if (target != null)
                        {
                            // attack target order
                            foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                            {
                                // check if the unit is an active part of a group
                                // i.e. the unit's group's main unit is selected
                                bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                                if (target.IsEnemy)
                                {
                                    OrderManager.Instance.LaunchAttack(unit, target, unitInGroupActive);
                                }
                                else
                                {
                                    OrderManager.Instance.Launch(unit, MousePositionSatMap, unitInGroupActive);
                                }
                            }
                        }
                    }
                    break;


                case OrderManager.OrderType.SpecialOrders:

                    foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                    {
                        // stop ship in both cases, order and units standby mode
                        SpecialOrder(unit, MousePositionSatMap, OrderManager.Instance.CurrentSpecialOrder);
                    }
                    break;

                case OrderManager.OrderType.None:

                    // as aircraft can launch to both, group and single aircraft targets
                    // get the fake unit first which holds mouse over attack or identify target
                    DetectedUnit target1 = null;
                    bool target1Group = false;
                    GetDetectedUnitTarget(ref target1, ref target1Group);

                    foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
                    {
                        // check if the unit is an active part of a group
                        // i.e. the unit's group's main unit is selected
                        bool unitInGroupActive = unit.Group != null && unit.Group.IsSelected;

                        if (_MouseOverSatelliteMap)
                        {
                            // move unit to mouse position if shift key is not held down
                            bool command = !UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift);

                            OrderManager.Instance.Move(unit, MousePositionSatMap, unitInGroupActive, command);
                        }
                        else if (_MouseOverUnitIcon != null && _MouseOverUnitIcon.Unit is Unit && _MouseOverUnitIcon.Unit != unit)
                        {
                            if (unit.IsAircraft)
                            {
                                if (_MouseOverUnitIcon.Unit.HasRunway)
                                {
                                    OrderManager.Instance.SetHomeBase(unit, _MouseOverUnitIcon.Unit as Unit, unitInGroupActive);
                                }
                                else if (unit.Class.CanRefuelInAir && _MouseOverUnitIcon.Unit.SupportsRole(GameConstants.Role.AerialRefueling))
                                {
                                    OrderManager.Instance.RefuelInAir(unit, _MouseOverUnitIcon.Unit as Unit);
                                }
                            }
                        }
                        else if (target1 != null)
                        {
                            // attack target order - selected units support attack target order

                            // holding shift targets the whole group
                            target1Group = target1Group || UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift);

                            // get the current targeting mode from the UI battle command tab
                            GameConstants.EngagementOrderType engagementOrderType = iGUICode_Game.Instance.GetBattleEngagementOrderType();

                            OrderManager.Instance.Attack(unit, target1, engagementOrderType, GameConstants.EngagementStrength.Lethal, unitInGroupActive, target1Group, true);
                        }
                    }
                    break;
            }
        }

        if (UnityEngine.Input.GetMouseButton(0))
        {
            // mouse down - show a line from the start pos
            _SelectionLineMaterial.color = SelectionLineColor;

            // draw line from selection position to mouse position
            Vector.MakeRectInLine(_SelectionLine, _MouseDownPositionSatMap, MousePositionSatMap);
            Vector.DrawLine3D(_SelectionLine);
        }

        if (UnityEngine.Input.GetMouseButton(1))
        {
            if (OrderManager.Instance.CurrentOrder == OrderManager.OrderType.Move ||
                (OrderManager.Instance.CurrentOrder == OrderManager.OrderType.None && UnitManager.Instance.SelectedUnits.OfType<Unit>().Count() > 0) ||
                 OrderManager.Instance.CurrentOrder == OrderManager.OrderType.Launch ||
                (OrderManager.Instance.CurrentSpecialOrder == GameConstants.SpecialOrders.DropSonobuoy))
            {
                // moving and attacking units- show a line from the start pos
                _SelectionLineMaterial.color = ActionLineColor;

                // draw line from selection position to mouse position
                Vector.MakeRectInLine(_SelectionLine, _MouseDownPositionSatMap, MousePositionSatMap);
                Vector.DrawLine3D(_SelectionLine);
            }
        }
    }

    private void GetDetectedUnitTarget(ref DetectedUnit target, ref bool targetGroup)
    {
        // has a target to attack - check what kind of target we got
        if (MouseOverUnitIcon != null && MouseOverUnitIcon.Unit.IsDetection)
        {
            target = MouseOverUnitIcon.Unit as DetectedUnit;

            // they can use the traget group toggle in the battle UI when attacking but shall not in move case
            targetGroup = OrderManager.Instance.CurrentOrder == OrderManager.OrderType.Attack && iGUICode_Game.Instance.battleTargetGroupToggleBtn.value;
        }
        else if (MouseOverGroupIcon != null && MouseOverGroupIcon.Group.IsDetection)
        {
            target = MouseOverGroupIcon.Group.MainUnit as DetectedUnit;
            targetGroup = true;
        }
    }

    /// <summary>
    /// Clears the selection box (i.e. makes it invisible).
    /// </summary>
    private void ClearSelectionBox()
    {
        if (_SelectionLine != null)
        {
            Vector.DestroyLine(_SelectionLine);
        }

        _SelectionLine = new VectorLine("Selection", new UnityEngine.Vector3[5], _SelectionLineMaterial, 4.0f, 1, LineType.Continuous, Joins.Open);
        _SelectionLine.vectorObject.layer = UnityEngine.LayerMask.NameToLayer("SatelliteMap");
    }

    
    /// <summary>
    /// Performs a special order on the specified unit.
    /// </summary>
    /// <param name="unit">The unit to perform the special order on.</param>
    /// <param name="worldPosition">The target position.</param>
    /// <param name="specialOrder">The special order.</param>
    /// <param name="radius">The sonobuoy field radius, or 0 for none.</param>
    private void SpecialOrder(Unit unit, UnityEngine.Vector3 worldPosition, GameConstants.SpecialOrders specialOrder, float radius)
    {
        switch (specialOrder)
        {
            case GameConstants.SpecialOrders.DropMine:
                bool all = !(iGUICode_Game.Instance.specialOrdersMineDropAllCheckboxGrp.values.FindIndex(delegate(bool v) { return v; }) == 0);

                OrderManager.Instance.DropMine(unit, worldPosition, all);
                break;

            case GameConstants.SpecialOrders.DropSonobuoy:
                bool activateOnDeploy = iGUICode_Game.Instance.specialOrdersActivateOnDeployCheckboxGrp.values.FindIndex(delegate(bool v) { return v; }) == 0;

                bool shallow = !(iGUICode_Game.Instance.specialOrdersDeployDepthCheckboxGrp.values.FindIndex(delegate(bool v) { return v; }) == 0);
                
                if(radius > 0)
                {
                    OrderManager.Instance.DropSonobuoy(unit, worldPosition, activateOnDeploy, radius);
                }
                else
                {
                    OrderManager.Instance.DropSonobuoy(unit, worldPosition, activateOnDeploy, shallow);
                }
                
                break;

            case GameConstants.SpecialOrders.JamCommunications:
                OrderManager.Instance.JammerCommunicationDegradation(unit, worldPosition);
                break;

            case GameConstants.SpecialOrders.JamRadar:
                OrderManager.Instance.JammerRadarDegradation(unit, worldPosition);
                break;

            case GameConstants.SpecialOrders.DistortRadar:
                OrderManager.Instance.JammerRadarDistortion(unit, worldPosition);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Performs a special order on the specified unit.
    /// </summary>
    /// <param name="unit">The unit to perform the special order on.</param>
    /// <param name="worldPosition">The target position.</param>
    /// <param name="specialOrder">The special order.</param>
    private void SpecialOrder(Unit unit, UnityEngine.Vector3 worldPosition, GameConstants.SpecialOrders specialOrder)
    {
        // call a special order with additional radius parameter
        SpecialOrder(unit, worldPosition, specialOrder, 0);
    }


    /// <summary>
    /// Checks what object the mouse is hovering over and
    /// fires any MouseOver events.
    /// </summary>
    private void CheckMouseOverSatMap()
    {
        // process any mouse over events
        if (_MousePosition != UnityEngine.Input.mousePosition)
        {
            // there has been mouse movement - check if we need to send a
            // mouse enter and/or exit event
            _MousePosition = UnityEngine.Input.mousePosition;

            UnityEngine.Camera camera = CameraManager.Instance.SateliteCamera;

            UnityEngine.Ray mouseRay = camera.ScreenPointToRay(_MousePosition);
            float distance = camera.far;
            int cull = camera.cullingMask;
            UnityEngine.RaycastHit hit;

            // check for mouse collision with map or units
            if (UnityEngine.Physics.Raycast(mouseRay, out hit, distance, cull))
            {
                // we had a collition somewhere in the world space - check if we had 
                // a collition with the satellite map
                MousePositionSatMap = new UnityEngine.Vector3(hit.point.x, 2099, hit.point.z);
                MouseOverSatelliteMap = hit.collider.gameObject == Map;

                // check if we hit a unit
                if (!MouseOverSatelliteMap)
                {
                    // not hit the sat map - check if we hit a unit
                    UnityEngine.GameObject go = hit.collider.gameObject;

                    if (go.GetComponent<BaseUnitSatMapIcon>() != null)
                    {
                        MouseOverUnitIcon = hit.collider.gameObject.GetComponent<BaseUnitSatMapIcon>();
                        MouseOverSatelliteMap = MouseOverUnitIcon == null;
                    }
                    else if (go.GetComponent<BaseGroupSatMapIcon>() != null)
                    {
                        MouseOverGroupIcon = hit.collider.gameObject.GetComponent<BaseGroupSatMapIcon>();
                        MouseOverSatelliteMap = MouseOverGroupIcon == null;
                    }
                    else if (go.GetComponent<WaypointSatMapIcon>() != null)
                    {
                       MouseOverWaypointIcon = go.GetComponent<WaypointSatMapIcon>();
                       MouseOverSatelliteMap = MouseOverWaypointIcon == null;
                    }
                    else
                    {
                        // definetly not hit a unit icon - ok, it must be map we hit, only something
                        MouseOverSatelliteMap = true;
                    }                    
                }
            }
        }

        // update cursor icon based on where the mouse is.
        switch (OrderManager.Instance.CurrentOrder)
        {
            case OrderManager.OrderType.None:
                if (MouseOverEnemy && SelectedUnitsSupportsOrder(GameConstants.OrderType.Attack))
                {
                    UnitySingleton<GUIManager>.Instance.SetMouseCursor(MouseCursorId.AttackAction);
                }
                else if (MouseOverUnknown && SelectedUnitsSupportsOrder(GameConstants.OrderType.Attack))
                {
                    if (SelectedUnitsSupportsOrder(GameConstants.OrderType.Identify))
                    {
                        UnitySingleton<GUIManager>.Instance.SetMouseCursor(MouseCursorId.Identify);
                    }
                    else
                    {
                        UnitySingleton<GUIManager>.Instance.SetMouseCursor(MouseCursorId.AttackAction);
                    }
                }
                else
                {
                    UnitySingleton<GUIManager>.Instance.SetMouseCursor(MouseCursorId.Default);
                }
                break;
        }
    }

    /// <summary>
    /// Checks if any of the selected units support the specfied order.
    /// </summary>
    /// <param name="order">The order.</param>
    /// <returns>True if any unit supports, otherwise false.</returns>
    private bool SelectedUnitsSupportsOrder(GameConstants.OrderType order)
    {
        return UnitManager.Instance.SelectedUnits.OfType<Unit>().Any(unit => unit.SupportsOrder(order));
    }

    /// <summary>
    /// Checks if any currently moused over objects has been removed (destroyed).
    /// </summary>
    /// <param name="unit">The unit.</param>
    private void OnUnitRemoved(BaseUnit unit)
    {
        if (MouseOverUnitIcon != null && MouseOverUnitIcon.Unit == unit)
        {
            MouseOverUnitIcon = null;
        }
    }

    /// <summary>
    /// Checks if any currently moused over objects has been removed (destroyed).
    /// </summary>
    /// <param name="group">The group.</param>
    private void OnGroupRemoved(BaseGroup group)
    {
        if (MouseOverGroupIcon != null && MouseOverGroupIcon.Group == group)
        {
            MouseOverGroupIcon = null;
        }
    }

    /// <summary>
    /// Gets the mouse region.
    /// </summary>
    /// <returns></returns>
    private Region GetMouseRegion()
    {
        Coordinate start = _MouseDownPositionSatMap.ToCoordinate();
        Coordinate start90 = new UnityEngine.Vector3(MousePositionSatMap.x, 0, _MouseDownPositionSatMap.z).ToCoordinate();
        Coordinate mouse = MousePositionSatMap.ToCoordinate();
        Coordinate mouse270 = new UnityEngine.Vector3(_MouseDownPositionSatMap.x, 0, MousePositionSatMap.z).ToCoordinate();

        // return drawn rectangle with 2 points 0 and 2 corresponding to the line drawn
        Region region = Region.FromCoordinates(new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate[]
        {
            new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate(start.Latitude, start.Longitude),
            new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate(start90.Latitude, start90.Longitude),
            new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate(mouse.Latitude, mouse.Longitude),
            new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate(mouse270.Latitude, mouse270.Longitude),
            new RALRENOR.NavalWar.NWData.OrderSystem.Coordinate(start.Latitude, start.Longitude)
        });
        
        return region;
    }

    /// <summary>
    /// Sets the game input enabled.
    /// </summary>
    /// <param name="enabled">if set to <c>true</c> [enabled].</param>
    public void SetGameInputEnabled(bool enabled)
    {
        base.enabled = enabled;

        if (CameraManager.Instance != null)
        {
            if (CameraManager.Instance.SateliteCamera != null)
            {
                CameraManager.Instance.SateliteCamera.GetComponent<SateliteController>().enabled = enabled;
            }
            
            // disable cool camera (if enabled) if we disable input in the sat controller
            if (CameraManager.Instance.CoolCamera != null)
            {
                CameraManager.Instance.CoolCamera.GetComponent<OrbitCam>().enabled = enabled;
            }
        }

        // update sat map
        if (iGUICode_Game.Instance != null)
        {
            iGUICode_Game.Instance.miniMap1.passive = !enabled;
        }
    }
}
