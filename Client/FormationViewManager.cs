/*
 * The formation editor's view: the formation camera looks straight down on the positions of the
 * selected group's formation, one marker each, laid out in metres around the main unit, and
 * renders them into the texture the formation panel shows. The editor changes the group's own
 * formation (the panel's lists hold its positions); Revert puts back what the formation was when
 * the group was set or last applied, and Apply sends the formation and the units' places to the
 * server.
 */
using System.Collections.Generic;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;

public class FormationViewManager : UnitySingleton<FormationViewManager>
{
    /// <summary>
    /// Where the markers are laid out, out of sight of the other cameras.
    /// </summary>
    public Vector3 FormationOrigin = new Vector3(0f, -20000f, 0f);
    /// <summary>
    /// Metres shown from the centre to the top of the view at each zoom level.
    /// </summary>
    public float MetersPerZoomLevel = 500f;
    public int GridLineCount = 10;

    private Group _Group;
    private Formation _SavedFormation;
    private FormationPosition _SelectedPosition;
    private RenderTexture _RenderTexture;
    private GameObject _MarkersRoot;
    private GameObject _GridRoot;
    private Dictionary<FormationPosition, GameObject> _Markers = new Dictionary<FormationPosition, GameObject>();

    /// <summary>
    /// The box around the formation's positions, in metres from the main unit (x right, z
    /// forward).
    /// </summary>
    public Bounds FormationBounds { get; private set; }

    Camera FormationCamera
    {
        get { return CameraManager.Instance != null ? CameraManager.Instance.FormationCamera : null; }
    }

    /// <summary>
    /// Points the formation camera at the formation's place and returns the texture it renders
    /// into, of the given size.
    /// </summary>
    public Texture Init(int width, int height)
    {
        _RenderTexture = new RenderTexture(Mathf.Max(1, width), Mathf.Max(1, height), 24);
        if (_MarkersRoot == null)
        {
            _MarkersRoot = new GameObject("FormationMarkers");
            _MarkersRoot.transform.position = FormationOrigin;
            CreateGrid();
        }

        Camera camera = FormationCamera;
        if (camera != null)
        {
            camera.targetTexture = _RenderTexture;
            camera.orthographic = true;
            camera.transform.position = FormationOrigin + Vector3.up * 1000f;
            camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            camera.nearClipPlane = 10f;
            camera.farClipPlane = 2000f;
        }
        SetZoomLevel(1);
        return _RenderTexture;
    }

    public void SetEnabled(bool enabled)
    {
        Camera camera = FormationCamera;
        if (camera != null)
        {
            camera.enabled = enabled;
        }
        if (_MarkersRoot != null)
        {
            _MarkersRoot.SetActiveRecursively(enabled);
        }
    }

    public void ShowGridLines(bool show)
    {
        if (_GridRoot != null)
        {
            _GridRoot.SetActiveRecursively(show);
        }
    }

    /// <summary>
    /// Level 1 shows 500 m from the centre to the edge, level 2 1000 m and so on.
    /// </summary>
    public void SetZoomLevel(int level)
    {
        Camera camera = FormationCamera;
        if (camera != null)
        {
            camera.orthographicSize = Mathf.Max(1, level) * MetersPerZoomLevel;
        }
    }

    public void SetGroup(Group group)
    {
        Reset();
        _Group = group;
        if (_Group != null && _Group.Formation != null)
        {
            _SavedFormation = _Group.Formation.Clone();
            foreach (FormationPosition position in _Group.Formation.FormationPositions)
            {
                UpdateMarker(position);
            }
        }
        UpdateBounds();
    }

    public void SetSelectedFormationPosition(FormationPosition position)
    {
        _SelectedPosition = position;
        if (iGUICode_Game.Instance != null)
        {
            iGUICode_Game.Instance.setFormationPosition(position);
        }
    }

    /// <summary>
    /// Puts the unit on the selected position; a position the unit held before is freed.
    /// </summary>
    public void AssignUnitToSelectedFormationPosition(string unitId)
    {
        if (_Group == null || _Group.Formation == null || _SelectedPosition == null)
        {
            return;
        }

        foreach (FormationPosition position in _Group.Formation.FormationPositions)
        {
            if (position != _SelectedPosition && position.AssignedUnitId == unitId)
            {
                position.AssignedUnitId = null;
                position.IsAssigned = false;
                PositionChanged(position);
            }
        }
        _SelectedPosition.AssignedUnitId = unitId;
        _SelectedPosition.IsAssigned = true;
        PositionChanged(_SelectedPosition);
    }

    public void MoveSelectedFormationPositionRightM(float rightM)
    {
        if (_SelectedPosition != null)
        {
            _SelectedPosition.PositionOffset.RightM = rightM;
            PositionChanged(_SelectedPosition);
        }
    }

    public void MoveSelectedFormationPositionForwardM(float forwardM)
    {
        if (_SelectedPosition != null)
        {
            _SelectedPosition.PositionOffset.ForwardM = forwardM;
            PositionChanged(_SelectedPosition);
        }
    }

    /// <summary>
    /// Puts the offsets and units of the positions back as they were saved.
    /// </summary>
    public void RevertFormation()
    {
        if (_Group == null || _Group.Formation == null || _SavedFormation == null)
        {
            return;
        }

        foreach (FormationPosition position in _Group.Formation.FormationPositions)
        {
            FormationPosition saved = _SavedFormation.GetFormationPositionById(position.Id);
            if (saved != null)
            {
                position.PositionOffset.RightM = saved.PositionOffset.RightM;
                position.PositionOffset.ForwardM = saved.PositionOffset.ForwardM;
                position.PositionOffset.UpM = saved.PositionOffset.UpM;
                position.AssignedUnitId = saved.AssignedUnitId;
                position.IsAssigned = saved.IsAssigned;
                PositionChanged(position);
            }
        }
    }

    /// <summary>
    /// Sends the group's formation and then each assigned unit's place in it.
    /// </summary>
    public void ApplyFormation()
    {
        if (_Group == null || _Group.Formation == null)
        {
            return;
        }

        OrderManager.Instance.SetNewGroupFormation(_Group, _Group.Formation);
        foreach (FormationPosition position in _Group.Formation.FormationPositions)
        {
            if (position.IsAssigned)
            {
                Unit unit = UnitManager.Instance.GetPlayerUnit(position.AssignedUnitId);
                if (unit != null && !unit.IsGroupMainUnit)
                {
                    OrderManager.Instance.SetUnitFormationPosition(unit, position.Id);
                }
            }
        }
        _SavedFormation = _Group.Formation.Clone();
    }

    /// <summary>
    /// Forgets the group and removes the markers.
    /// </summary>
    public void Reset()
    {
        foreach (GameObject marker in _Markers.Values)
        {
            if (marker != null)
            {
                Destroy(marker);
            }
        }
        _Markers.Clear();
        _Group = null;
        _SavedFormation = null;
        _SelectedPosition = null;
        FormationBounds = new Bounds(Vector3.zero, Vector3.zero);
    }

    private void PositionChanged(FormationPosition position)
    {
        UpdateMarker(position);
        UpdateBounds();
        if (iGUICode_Game.Instance != null)
        {
            iGUICode_Game.Instance.formationPositionUpdated(position);
        }
    }

    /// <summary>
    /// The marker of a position is the map icon of its unit, or a plain marker while it has none.
    /// </summary>
    private void UpdateMarker(FormationPosition position)
    {
        GameObject marker;
        if (_Markers.TryGetValue(position, out marker) && marker != null)
        {
            Destroy(marker);
        }

        Unit unit = position.IsAssigned ? UnitManager.Instance.GetPlayerUnit(position.AssignedUnitId) : null;
        Vector3 place = FormationOrigin + new Vector3((float)position.PositionOffset.RightM, 0f, (float)position.PositionOffset.ForwardM);
        marker = SatelliteMapManager.CreateSatMapIconObject(unit != null ? unit.ModelFileName : "map_marker", place, Quaternion.identity);
        if (marker != null && _MarkersRoot != null)
        {
            marker.transform.parent = _MarkersRoot.transform;
            marker.SetLayerRecursively(_MarkersRoot.layer);
        }
        _Markers[position] = marker;
    }

    private void UpdateBounds()
    {
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        if (_Group != null && _Group.Formation != null)
        {
            foreach (FormationPosition position in _Group.Formation.FormationPositions)
            {
                min.x = Mathf.Min(min.x, (float)position.PositionOffset.RightM);
                min.z = Mathf.Min(min.z, (float)position.PositionOffset.ForwardM);
                max.x = Mathf.Max(max.x, (float)position.PositionOffset.RightM);
                max.z = Mathf.Max(max.z, (float)position.PositionOffset.ForwardM);
            }
        }
        FormationBounds = new Bounds((min + max) * 0.5f, max - min);
    }

    /// <summary>
    /// Lines every MetersPerZoomLevel metres across the formation's place.
    /// </summary>
    private void CreateGrid()
    {
        _GridRoot = new GameObject("FormationGrid");
        _GridRoot.transform.parent = _MarkersRoot.transform;
        float extent = GridLineCount * MetersPerZoomLevel;
        for (int i = -GridLineCount; i <= GridLineCount; i++)
        {
            float offset = i * MetersPerZoomLevel;
            VectorGraphics.CreateLine(FormationOrigin + new Vector3(offset, 0f, -extent), FormationOrigin + new Vector3(offset, 0f, extent),
                                      GUIManager.Instance.WaypointMaterial, _GridRoot, "GridX" + i);
            VectorGraphics.CreateLine(FormationOrigin + new Vector3(-extent, 0f, offset), FormationOrigin + new Vector3(extent, 0f, offset),
                                      GUIManager.Instance.WaypointMaterial, _GridRoot, "GridZ" + i);
        }
        _GridRoot.SetActiveRecursively(false);
    }
}
