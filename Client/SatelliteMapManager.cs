/*
 * The satellite map's scale, heights and shared objects. The map lies in the x-z plane (see
 * ExtensionHelper); what is drawn on it is stacked in height under the satellite camera: vector
 * lines at VectorLineLayer, group icons above them and unit icons above the groups, faster kinds
 * of unit higher. Icon objects are the satellite prefabs of the units' models (and of "waypoint"
 * and "map_marker"); map markers and indicators mark points the game or an order points at.
 */
using System.Collections.Generic;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.GameConstants;

public static class SatelliteMapManager
{
    /// <summary>
    /// Map units per projected degree (one degree of arc is about 111 km).
    /// </summary>
    public const float UnitsPerDegree = 100f;

    public const float VectorLineLayer = 2050f;

    const float GroupLayer = 2060f;
    const float UnitLayer = 2080f;

    static List<SatMapMarker> _MapMarkers = new List<SatMapMarker>();

    /// <summary>
    /// The overlay put on a selected icon.
    /// </summary>
    public static GameObject UnitSelectedPrefab
    {
        get { return Resources.Load("Prefabs/Satelite/unit_selected") as GameObject; }
    }

    /// <summary>
    /// The explosion shown on the map where a unit is hit.
    /// </summary>
    public static GameObject MapExplosion
    {
        get { return Resources.Load("Prefabs/Satelite/MapExplosion") as GameObject; }
    }

    /// <summary>
    /// A copy of the satellite prefab of a model, placed at parent's position and parented to it;
    /// null when there is no such prefab.
    /// </summary>
    public static GameObject CreateSatMapIconObject(string modelFileName, GameObject parent)
    {
        GameObject iconObject = CreateSatMapIconObject(modelFileName, parent.transform.position, parent.transform.rotation);
        if (iconObject != null)
        {
            iconObject.transform.parent = parent.transform;
        }
        return iconObject;
    }

    public static GameObject CreateSatMapIconObject(string modelFileName, Vector3 position, Quaternion rotation)
    {
        GameObject prefab = UnitManager.Instance.GetUnitGraphics(modelFileName, false);
        if (prefab == null)
        {
            return null;
        }
        return Object.Instantiate(prefab, position, rotation) as GameObject;
    }

    public static float GetUnitLayer(UnitType unitType)
    {
        return UnitLayer + GetLayerOffset(unitType);
    }

    public static float GetGroupLayer(UnitType unitType)
    {
        return GroupLayer + GetLayerOffset(unitType);
    }

    static float GetLayerOffset(UnitType unitType)
    {
        switch (unitType)
        {
            case UnitType.Missile:
            case UnitType.Torpedo:
            case UnitType.MissileTorpedo:
                return 18f;
            case UnitType.Aircraft:
            case UnitType.Helicopter:
            case UnitType.AircraftGroup:
                return 15f;
            case UnitType.Ship:
            case UnitType.CivilianShip:
            case UnitType.Amphib:
            case UnitType.Support:
            case UnitType.BattleGroup:
                return 10f;
            case UnitType.Submarine:
                return 5f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Marks a point of the map until ClearMapMarkers.
    /// </summary>
    public static void AddMapMarker(Vector3 position)
    {
        SatMapMarker marker = SatMapMarker.Create(position);
        if (marker != null)
        {
            _MapMarkers.Add(marker);
        }
    }

    public static void ClearMapMarkers()
    {
        foreach (SatMapMarker marker in _MapMarkers)
        {
            if (marker != null)
            {
                Object.Destroy(marker.gameObject);
            }
        }
        _MapMarkers.Clear();
    }

    /// <summary>
    /// Flashes a point of the map: the indicator grows from minSize to maxSize, shrinks and fades
    /// during the last fadeTime seconds, and is gone after killTime seconds.
    /// </summary>
    public static void AddMapIndicator(Vector3 position, Color color, Vector2 minSize, Vector2 maxSize, float killTime, float fadeTime)
    {
        MapIndicator indicator = new GameObject("MapIndicator").AddComponent<MapIndicator>();
        indicator.Position = position;
        indicator.Color = color;
        indicator.MinSize = minSize;
        indicator.MaxSize = maxSize;
        indicator.KillTime = killTime;
        indicator.FadeTime = fadeTime;
    }
}
