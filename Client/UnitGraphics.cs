/*
 * Draws one unit's overlays on the satellite map: a waypoint path with an icon per waypoint,
 * weapon range circles, a line to the current target, a fuel-based operating range circle with a
 * line back to the launching unit, and a bearing line toward the mouse. Each overlay has a Show
 * method that sets its flag and builds or destroys its VectorLine objects, and every Create method
 * destroys first, so rebuilding never leaves an old line behind. Update moves or redraws whatever
 * exists. Unit data updates rebuild the weapon ranges, waypoints and target line, position updates
 * rebuild the operating range, and a satellite zoom redraws every shown line. OnDestroy
 * unsubscribes and destroys all lines.
 */
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class UnitGraphics : BaseUnitGraphics
{
    /// <summary>
    /// Weapon range circles, one per target domain; a field stays null when that domain gets no
    /// circle or ranges are hidden.
    /// </summary>
    private VectorLine                  _AirWeaponRangeLine;
    private VectorLine                  _SurfaceWeaponRangeLine;
    private VectorLine                  _LandWeaponRangeLine;
    private VectorLine                  _SubmarineWeaponRangeLine;
    /// <summary>
    /// Icons created for the current waypoints, in waypoint order; a waypoint whose icon object
    /// could not be created has no entry.
    /// </summary>
    private List<WaypointSatMapIcon>    _WaypointIcons;
    /// <summary>
    /// Point 0 is the unit's own position and point n+1 belongs to waypoint n.
    /// </summary>
    private VectorLine                  _WaypointLine;
    private VectorLine                  _TargetLine;
    private VectorLine                  _BearingLine;
    /// <summary>
    /// Circle whose radius is the fuel distance remaining, fixed when the circle is built.
    /// </summary>
    private VectorLine                  _OperatingRangeLine;
    /// <summary>
    /// Straight line from the unit to the unit it was launched from.
    /// </summary>
    private VectorLine                  _OperatingRangeLine2;
    /// <summary>
    /// The flags record what the player asked to see; a line can still be null while its flag is
    /// true, for example when there is no target or no waypoint.
    /// </summary>
    private bool                        _ShowWaypoints;
    private bool                        _ShowWeaponRanges;
    private bool                        _ShowTargetLine;
    private bool                        _ShowOperatingRangeLine;
    private bool                        _ShowBearingLine;
    private Unit                        _Unit;


    public bool IsWaypointsVisible
    {
        get { return _ShowWaypoints; }
    }
    public Unit Unit
    {
        get { return _Unit; }
        // Moves the OnPositionUpdated subscription from the old unit to the new one, so only the
        // current unit's position events reach this component. The inequality check keeps a
        // repeated assignment of the same unit from subscribing twice.
        set
        {
            if (_Unit != value)
            {
                if (_Unit != null) 
                {
                    _Unit.OnPositionUpdated -= OnUnitPositionUpdated;
                }
                _Unit = value;

                base.Unit = value;

                if (_Unit != null)
                {
                    _Unit.OnPositionUpdated += OnUnitPositionUpdated;
                }
            }
        }
    }

	protected override void Awake ()
	{
        // The list must exist before anything can destroy waypoint graphics, because
        // DestroyWaypointGraphics iterates it without a null check and OnDestroy calls it.
        _WaypointIcons = new List<WaypointSatMapIcon>();

        base.Awake();
	}

    /// <summary>
    /// Each update method does nothing when its line is absent. All but UpdateOperatingRangeLine
    /// also check their Show flag; that one relies on the line being destroyed when hidden.
    /// </summary>
    protected override void Update ()
    {
        base.Update();
        UpdateWaypointLine();
        UpdateTargetLine();
        UpdateWeaponRanges();
        UpdateOperatingRangeLine();
        UpdateBearingLine();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Unsubscribing stops the unit's position events from calling into a destroyed component.
        if (_Unit != null)
        {
            _Unit.OnPositionUpdated -= OnUnitPositionUpdated;
        }

        DestroyTargetLine();
        DestroyWaypointGraphics();
        DestroyWeaponRanges();
        DestroyOperatingRangeLine();
        DestroyBearingLine();
    }

    /// <summary>
    /// Rebuilds only the overlays built from unit data (selected weapon, waypoints, target). The
    /// operating range is rebuilt on position updates instead, and the bearing line is built only
    /// by ShowBearingLine.
    /// </summary>
    protected override void OnUnitUpdated(BaseUnit unit)
    {
        base.OnUnitUpdated(unit);

        if (_ShowWeaponRanges)
        {
            CreateWeaponRanges();
        }

        if (_ShowWaypoints)
        {
            CreateWaypointGraphics();
        }

        if (_ShowTargetLine)
        {
            CreateTargetLine();
        }
    }

    /// <summary>
    /// The circle's radius is read only when it is created, so it is rebuilt on each position
    /// update to follow the fuel distance remaining.
    /// </summary>
    private void OnUnitPositionUpdated(BaseUnit unit)
    {
        if (_ShowOperatingRangeLine)
        {
            CreateOperatingRangeLine();
        }
    }

    /// <summary>
    /// After a zoom, every shown overlay is redrawn with its current points, and each carried unit
    /// redraws its own maximum operating range line.
    /// </summary>
    protected override void OnSateliteControllerZoomed()
    {
        base.OnSateliteControllerZoomed();

        if (_ShowWeaponRanges)
        {
            DrawWeaponRanges();
        }

        if (_ShowWaypoints)
        {
            DrawWaypointLine();
        }

        if (_ShowTargetLine)
        {
            DrawTargetLine();
        }

        if (_ShowBearingLine)
        {
            DrawBearingLine();
        }

        if (_ShowOperatingRangeLine)
        {
            DrawOperatingRangeLine();
        }

        if (Unit != null)
        {
            foreach (CarriedUnit cu in Unit.CarriedUnits)
            {
                cu.DrawMaxOperatingRangeLine();
            }
        }
    }

    #region Waypoints

    public void ShowWaypoints(bool show)
    {
        // Acts only on a change, so repeating the current value neither rebuilds nor destroys
        // anything.
        if (_ShowWaypoints != show)
        {
            _ShowWaypoints = show;
            if (_ShowWaypoints)
            {
                CreateWaypointGraphics();
            }
            else
            {
                DestroyWaypointGraphics();
            }
        }
    }

    private void DestroyWaypointGraphics()
    {
        if (_WaypointLine != null) 
        { 
            Vector.DestroyLine(_WaypointLine);
            _WaypointLine = null;
        }

        foreach (WaypointSatMapIcon wpi in _WaypointIcons)
        {
            // Unity's overloaded null check also catches icons whose objects were already
            // destroyed elsewhere.
            if (wpi != null && wpi.gameObject != null)
            {
                Destroy(wpi.gameObject);
            }
        }

        // Clearing leaves the list empty for the next CreateWaypointGraphics.
        _WaypointIcons.Clear();
    }

    /// <summary>
    /// Expects Unit to be assigned. With three waypoints the line gets four points: the unit's
    /// position followed by each waypoint's position.
    /// </summary>
    private void CreateWaypointGraphics()
    {
        DestroyWaypointGraphics();

        var wps = Unit.Waypoints;
        if (wps != null && wps.Count > 0)
        {
            List<Vector3> positions = new List<Vector3>() { Unit.SatMapPosition };
            positions.AddRange(wps.ToSatMapPositions());

            _WaypointLine = VectorGraphics.CreateLine( 
                                    positions.ToArray(), 
                                    UnitySingleton<GUIManager>.Instance.WaypointMaterial, 
                                    gameObject, 
                                    "Waypoints");

            // The counter advances only for icons that were created, so names stay consecutive
            // (Waypoint-0, Waypoint-1, ...) even if one fails.
            int wpCount = 0;
            foreach (Waypoint wp in wps)
            {
                GameObject wpGo = SatelliteMapManager.CreateSatMapIconObject("waypoint", gameObject);
                if (wpGo != null)
                {
                    wpGo.name = "Waypoint-" + wpCount++;
                    wpGo.layer = gameObject.layer;
                    WaypointSatMapIcon wpIcon = wpGo.AddComponent<WaypointSatMapIcon>();
                    wpIcon.Waypoint = wp;
                    _WaypointIcons.Add(wpIcon);
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame. Point 0 follows the unit, and waypoints aimed at a detected unit or
    /// returning to a player unit follow that unit's current position. Other waypoints keep the
    /// position set at creation. If a tracked unit cannot be found, its point keeps its last value.
    /// </summary>
    public void UpdateWaypointLine()
    {
        if (_ShowWaypoints && _WaypointLine != null)
        {
            _WaypointLine.points3[0]= Unit.SatMapPosition;
            var wps = Unit.Waypoints;
            if (wps != null && wps.Count > 0)
            {
                // Starts at 1 because point 0 is the unit itself. For example, the third waypoint
                // writes points3[3], matching the order used in CreateWaypointGraphics.
                int i = 1;
                foreach (Waypoint wp in wps)
                {
                    if (!string.IsNullOrEmpty(wp.Info.TargetDetectedUnitId))
                    {
                        DetectedUnit du = UnitManager.Instance.GetDetectedUnit(wp.Info.TargetDetectedUnitId);
                        if (du != null)
                        {
                            _WaypointLine.points3[i] = du.SatMapPosition;
                        }
                    }
                    else if (!string.IsNullOrEmpty(wp.Info.ReturningToUnitId))
                    {
                        Unit u = UnitManager.Instance.GetPlayerUnit(wp.Info.ReturningToUnitId);
                        if (u != null)
                        {
                            _WaypointLine.points3[i] = u.SatMapPosition;
                        }
                    }
                    i++;
                }
            }

            Vector.DrawLine3D(_WaypointLine);
        }
    }

    /// <summary>
    /// Redraws without moving any points.
    /// </summary>
    private void DrawWaypointLine()
    {
        if (_WaypointLine != null)
        {
            Vector.DrawLine3D(_WaypointLine);
        }
    }

    #endregion


    #region Weapon ranges

    public void ShowWeaponRanges(bool show)
    {
        if (_ShowWeaponRanges != show)
        {
            _ShowWeaponRanges = show;
            if (_ShowWeaponRanges)
            {
                CreateWeaponRanges();
            }
            else
            {
                DestroyWeaponRanges();
            }
        }
    }

    private void DrawWeaponRanges()
    {
        if (_AirWeaponRangeLine != null)
        {
            Vector.DrawLine3D(_AirWeaponRangeLine);
        }

        if (_SurfaceWeaponRangeLine != null)
        {
            Vector.DrawLine3D(_SurfaceWeaponRangeLine);
        }

        if (_LandWeaponRangeLine != null)
        {
            Vector.DrawLine3D(_LandWeaponRangeLine);
        }

        if (_SubmarineWeaponRangeLine != null)
        {
            Vector.DrawLine3D(_SubmarineWeaponRangeLine);
        }
    }

    /// <summary>
    /// Circles are re-centred each frame by moving their vectorObject transform to the unit's
    /// position; their radius stays what it was at creation.
    /// </summary>
    private void UpdateWeaponRanges()
    {
        if (!_ShowWeaponRanges || Unit == null)
        {
            return;
        }

        Vector3 pos = Unit.SatMapPosition.ToSatMapVectorPosition();
        if (_AirWeaponRangeLine != null)
        {
            _AirWeaponRangeLine.vectorObject.transform.position = pos;
        }

        if (_SurfaceWeaponRangeLine != null)
        {
            _SurfaceWeaponRangeLine.vectorObject.transform.position = pos;
        }

        if (_LandWeaponRangeLine != null)
        {
            _LandWeaponRangeLine.vectorObject.transform.position = pos;
        }

        if (_SubmarineWeaponRangeLine != null)
        {
            _SubmarineWeaponRangeLine.vectorObject.transform.position = pos;
        }
    }

    /// <summary>
    /// With a selected weapon class, every domain it can target gets a circle of that class's
    /// MaxWeaponRangeM. For example, a weapon with a 20000 m range that can target air and surface
    /// gives two 20000 m circles with different materials. Without one, each domain uses the unit's
    /// own maximum range for it, and a range of zero or less gives no circle.
    /// </summary>
    private void CreateWeaponRanges()
    {
        DestroyWeaponRanges();

        if (Unit.SelectedWeaponClass != null)
        {
            if (Unit.SelectedWeaponClass.CanTargetAir)
            {
                _AirWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, (float)Unit.SelectedWeaponClass.MaxWeaponRangeM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeAirMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeAir");
            }

            if (Unit.SelectedWeaponClass.CanTargetSurface)
            {
                _SurfaceWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, (float)Unit.SelectedWeaponClass.MaxWeaponRangeM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeSurfaceMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeSurface");
            }

            if (Unit.SelectedWeaponClass.CanTargetLand)
            {
                _LandWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, (float)Unit.SelectedWeaponClass.MaxWeaponRangeM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeLandMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeLand");
            }

            if (Unit.SelectedWeaponClass.CanTargetSubmarine)
            {
                _SubmarineWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, (float)Unit.SelectedWeaponClass.MaxWeaponRangeM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeSubMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeSubmarine");
            }
        }
        else
        {
            if (Unit.MaxWeaponRangeAirM > 0f)
            {
                _AirWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, Unit.MaxWeaponRangeAirM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeAirMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeAir");
            }
            if (Unit.MaxWeaponRangeSurfaceM > 0f)
            {
                _SurfaceWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, Unit.MaxWeaponRangeSurfaceM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeSurfaceMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeSurface");
            }
            if (Unit.MaxWeaponRangeLandM > 0f)
            {
                _LandWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, Unit.MaxWeaponRangeLandM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeLandMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeLand");
            }
            if (Unit.MaxWeaponRangeSubM > 0f)
            {
                _SubmarineWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Unit.Position, Unit.MaxWeaponRangeSubM,
                    UnitySingleton<GUIManager>.Instance.WeaponRangeSubMaterial, gameObject, _ShowWeaponRanges, "WeaponRangeSubmarine");
            }
        }

        // Places the new circles at the unit's position at once, instead of waiting for the next
        // frame.
        UpdateWeaponRanges();
    }

    /// <summary>
    /// Fields are nulled so the draw and update methods skip destroyed lines.
    /// </summary>
    private void DestroyWeaponRanges()
    {
        if (_AirWeaponRangeLine != null)
        {
            Vector.DestroyLine(_AirWeaponRangeLine);
            _AirWeaponRangeLine = null;
        }
        if (_SurfaceWeaponRangeLine != null)
        {
            Vector.DestroyLine(_SurfaceWeaponRangeLine); 
            _SurfaceWeaponRangeLine = null;
        }
        if (_LandWeaponRangeLine != null)
        {
            Vector.DestroyLine(_LandWeaponRangeLine); 
            _LandWeaponRangeLine = null;
        }
        if (_SubmarineWeaponRangeLine != null)
        {
            Vector.DestroyLine(_SubmarineWeaponRangeLine);
            _SubmarineWeaponRangeLine = null;
        }
    }

    #endregion


    #region Target line

    public void ShowTargetLine(bool show)
    {
        if (_ShowTargetLine != show)
        {
            _ShowTargetLine = show;
            if (_ShowTargetLine)
            {
                CreateTargetLine();
            }
            else
            {
                DestroyTargetLine();
            }
        }
    }

    /// <summary>
    /// Nulling the field lets UpdateTargetLine and DrawTargetLine skip the destroyed line.
    /// </summary>
    private void DestroyTargetLine()
    {
        if (_TargetLine != null)
        {
            Vector.DestroyLine(_TargetLine);
            _TargetLine = null;
        }
    }

    /// <summary>
    /// Builds a two-point line from the unit to its target, named with the target's Id. No line is
    /// built when there is no target.
    /// </summary>
    private void CreateTargetLine()
    {
        DestroyTargetLine();
        if (Unit.Target != null)
        {
            _TargetLine = VectorGraphics.CreateLine(
                                    Unit.SatMapPosition.ToSatMapVectorPosition(),
                                    Unit.Target.SatMapPosition.ToSatMapVectorPosition(),
                                    UnitySingleton<GUIManager>.Instance.TargetLineMaterial,
                                    gameObject,
                                    "Target: " + Unit.Target.Id);
        }
    }

    /// <summary>
    /// When the target is cleared, the line is destroyed but the flag stays true. A new line
    /// appears only when CreateTargetLine runs again, on the next unit update or a re-toggle.
    /// </summary>
    public void UpdateTargetLine()
    {
        if (_ShowTargetLine && _TargetLine != null)
        {
            if (Unit.Target != null)
            {
                _TargetLine.points3[0] = Unit.SatMapPosition.ToSatMapVectorPosition();
                _TargetLine.points3[1] = Unit.Target.SatMapPosition.ToSatMapVectorPosition();
                Vector.DrawLine3D(_TargetLine);
            }
            else
            {
                DestroyTargetLine();
            }
        }
    }

    private void DrawTargetLine()
    {
        if (_ShowTargetLine && _TargetLine != null)
        {
            Vector.DrawLine3D(_TargetLine);
        }
    }

    #endregion


    #region Operating range

    public void ShowOperatingRange(bool show)
    {
        if (_ShowOperatingRangeLine != show)
        {
            _ShowOperatingRangeLine = show;
            if (_ShowOperatingRangeLine)
            {
                CreateOperatingRangeLine();
            }
            else
            {
                DestroyOperatingRangeLine();
            }
        }
    }

    /// <summary>
    /// Only classes with a positive cruise range get a circle. The line to the launching unit is
    /// added only when one is set, and UpdateOperatingRangeLine places both right away.
    /// </summary>
    private void CreateOperatingRangeLine()
    {
        DestroyOperatingRangeLine();

        if (Unit.Class.MaxRangeCruiseM > 0.0)
        {
            _OperatingRangeLine = VectorGraphics.CreateSatMapCircle(
                                                    Unit.Position,
                                                    Unit.Position.FuelDistanceRemainingM,
                                                    UnitySingleton<GUIManager>.Instance.AircraftRangeMaterial, 
                                                    gameObject,
                                                    true,
                                                    "OperatingRange");

            if (Unit.LaunchedFromUnit != null)
            {
                _OperatingRangeLine2 = VectorGraphics.CreateLine(
                                                    Unit.SatMapPosition.ToSatMapVectorPosition(),
                                                    Unit.LaunchedFromUnit.SatMapPosition.ToSatMapVectorPosition(),
                                                    UnitySingleton<GUIManager>.Instance.AircraftRangeMaterial,
                                                    gameObject,
                                                    "OperatingRange2");
            }

            UpdateOperatingRangeLine();
        }
    }

    private void DestroyOperatingRangeLine()
    {
        if (_OperatingRangeLine != null)
        {
            Vector.DestroyLine(_OperatingRangeLine);
            _OperatingRangeLine = null;
        }

        if (_OperatingRangeLine2 != null)
        {
            Vector.DestroyLine(_OperatingRangeLine2);
            _OperatingRangeLine2 = null;
        }
    }

    /// <summary>
    /// The circle takes the unit's position and rotation each frame. The launch line is re-aimed at
    /// both ends, or destroyed once LaunchedFromUnit becomes null; only CreateOperatingRangeLine
    /// builds it again.
    /// </summary>
    private void UpdateOperatingRangeLine()
    {
        if (_OperatingRangeLine != null)
        {
            _OperatingRangeLine.vectorObject.transform.position = Unit.SatMapPosition.ToSatMapVectorPosition();
            _OperatingRangeLine.vectorObject.transform.rotation = Unit.SatMapRotation;
        }

        if (_OperatingRangeLine2 != null)
        {
            if (Unit.LaunchedFromUnit != null)
            {
                _OperatingRangeLine2.points3[0] = Unit.SatMapPosition.ToSatMapVectorPosition();
                _OperatingRangeLine2.points3[1] = Unit.LaunchedFromUnit.SatMapPosition.ToSatMapVectorPosition();
                Vector.DrawLine3D(_OperatingRangeLine2);
            }
            else
            {
                Vector.DestroyLine(_OperatingRangeLine2);
                _OperatingRangeLine2 = null;
            }
        }
    }

    private void DrawOperatingRangeLine()
    {
        if (_OperatingRangeLine != null)
        {
            Vector.DrawLine3D(_OperatingRangeLine);
        }

        if (_OperatingRangeLine2 != null)
        {
            Vector.DrawLine3D(_OperatingRangeLine2);
        }
    }

    #endregion


    #region Bearing line

    public void ShowBearingLine(bool show)
    {
        if (_ShowBearingLine != show)
        {
            _ShowBearingLine = show;
            if (_ShowBearingLine)
            {
                CreateBearingLine();
            }
            else
            {
                DestroyBearingLine();
            }
        }
    }

    private void DestroyBearingLine()
    {
        if (_BearingLine != null)
        {
            Vector.DestroyLine(_BearingLine);
            _BearingLine = null;
        }
    }

    /// <summary>
    /// Only a selected weapon that can fire bearing-only gets a line. It runs from the unit toward
    /// the mouse and is as long as the weapon's maximum range. The warning is logged because the
    /// line is drawn the same way whatever the weapon's bearing arc.
    /// </summary>
    private void CreateBearingLine()
    {
        DestroyBearingLine();

        if (Unit.SelectedWeaponClass != null && Unit.SelectedWeaponClass.CanFireBearingOnly)
        {
            _BearingLine = VectorGraphics.CreateLine(
                                    Unit.SatMapPosition.ToSatMapVectorPosition(),
                                    GetBearingLineEndPoint().ToSatMapVectorPosition(),
                                    UnitySingleton<GUIManager>.Instance.BearingLineMaterial,
                                    gameObject,
                                    "Bearing");
            if (Unit.SelectedWeaponClass.WeaponBearingRangeDeg < 360)
            {
                Debug.LogWarning("Weapon with bearing < 360 degrees not handled by bearing line");
            }
        }
    }

    /// <summary>
    /// The end point is recomputed from the mouse every frame. The line is destroyed once the
    /// selected weapon can no longer fire bearing-only.
    /// </summary>
    public void UpdateBearingLine()
    {
        if (_ShowBearingLine && _BearingLine != null)
        {
            if (Unit.SelectedWeaponClass != null && Unit.SelectedWeaponClass.CanFireBearingOnly)
            { 
                _BearingLine.points3[0] = Unit.SatMapPosition.ToSatMapVectorPosition();
                _BearingLine.points3[1] = GetBearingLineEndPoint().ToSatMapVectorPosition();
                Vector.DrawLine3D(_BearingLine);
            }
            else
            {
                DestroyBearingLine();
            }
        }
    }

    private void DrawBearingLine()
    {
        if (_ShowBearingLine && _BearingLine != null)
        {
            Vector.DrawLine3D(_BearingLine);
        }
    }

    /// <summary>
    /// Only the direction to the mouse matters, not its distance. With a 30000 m range and the
    /// mouse due east at any distance, the end point is 30000 m due east of the unit. Both callers
    /// check SelectedWeaponClass first, because this method reads it without a check.
    /// </summary>
    private Vector3 GetBearingLineEndPoint()
    {
        Coordinate mouse = UnitySingleton<InputManager>.Instance.MousePositionSatMap.ToCoordinate();
        Coordinate unit = Unit.SatMapPosition.ToCoordinate();
        float bearingDeg = CoordinateHelper.CalculateBearingDegrees(unit, mouse);
        Coordinate bearingPoint = CoordinateHelper.CalculateNewPosition2(unit, bearingDeg, Unit.SelectedWeaponClass.MaxWeaponRangeM);
        Vector3 p = bearingPoint.ToOrthoCoordinate().ToSatMapPosition();
        return p;
    }

    #endregion
}
