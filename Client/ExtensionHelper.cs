/*
 * Extension methods of the client: the satellite map's positions and rotations, which derive from
 * the server's orthographic projection (PositionInfo.CalculateOrthoCoordinates), volume and
 * decibel conversions, waypoint lists, short time texts, pooled effects, layers and two small
 * math helpers.
 *
 * On the satellite map x is the projected longitude and z the projected latitude, both times
 * SatelliteMapManager.UnitsPerDegree: the North Pole is at the origin, the 0° meridian points
 * down the screen (-z) and 90°E to the right (+x). y is the height InputManager gives the mouse
 * over the map (MousePositionSatMap), so its selection box holds the units inside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

public static class ExtensionHelper
{
    #region Satellite map

    /// <summary>
    /// The map position of a projected coordinate (Latitude and Longitude hold the projected
    /// values, as CoordinateHelper.ToOrthoProjectedCoordinate returns them).
    /// </summary>
    public static Vector3 ToSatMapPosition(this Coordinate orthoCoordinate)
    {
        return new Vector3(orthoCoordinate.Longitude * SatelliteMapManager.UnitsPerDegree, 2099f,
            orthoCoordinate.Latitude * SatelliteMapManager.UnitsPerDegree);
    }

    /// <summary>
    /// The map position of a position whose projected coordinates are set.
    /// </summary>
    public static Vector3 ToSatMapPosition(this PositionInfo position)
    {
        return new Vector3((float)position.LongitudeOrthoProjected * SatelliteMapManager.UnitsPerDegree, 2099f,
            (float)position.LatitudeOrthoProjected * SatelliteMapManager.UnitsPerDegree);
    }

    /// <summary>
    /// The map position raised to the layer the vector lines are drawn in.
    /// </summary>
    public static Vector3 ToSatMapVectorPosition(this PositionInfo position)
    {
        return position.ToSatMapPosition().ToSatMapVectorPosition();
    }

    public static Vector3 ToSatMapVectorPosition(this Vector3 satMapPosition)
    {
        return new Vector3(satMapPosition.x, SatelliteMapManager.VectorLineLayer, satMapPosition.z);
    }

    /// <summary>
    /// The rotation of an icon heading along the position's bearing: north on the map points to
    /// the pole, and the bearing turns clockwise from there.
    /// </summary>
    public static Quaternion ToSatMapRotation(this PositionInfo position)
    {
        Vector3 mapPosition = position.ToSatMapPosition();
        float northDeg = Mathf.Atan2(-mapPosition.x, -mapPosition.z) * Mathf.Rad2Deg;
        return Quaternion.Euler(0f, northDeg + position.BearingDeg, 0f);
    }

    /// <summary>
    /// The geographic coordinate under a map position (northern hemisphere).
    /// </summary>
    public static Coordinate ToCoordinate(this Vector3 satMapPosition)
    {
        double radius = 180.0 / Math.PI;
        double x = satMapPosition.x / SatelliteMapManager.UnitsPerDegree / radius;
        double z = satMapPosition.z / SatelliteMapManager.UnitsPerDegree / radius;
        double cosLatitude = Math.Min(1.0, Math.Sqrt(x * x + z * z));
        double latitude = Math.Acos(cosLatitude) * radius;
        double longitude = cosLatitude > 0 ? Math.Atan2(x, -z) * radius : 0.0;
        return new Coordinate(latitude, longitude);
    }

    public static PositionInfo ToPositionInfo(this Vector3 satMapPosition)
    {
        Coordinate coordinate = satMapPosition.ToCoordinate();
        return new PositionInfo(coordinate.Latitude, coordinate.Longitude);
    }

    public static bool IsInCameraView(this Vector3 position, Camera camera)
    {
        Vector3 screenPoint = camera.WorldToScreenPoint(position);
        return screenPoint.z > 0 && camera.pixelRect.Contains(new Vector2(screenPoint.x, screenPoint.y));
    }

    /// <summary>
    /// The map positions of geographic coordinates.
    /// </summary>
    public static Vector3[] ToSatMapCoordinates(this List<Coordinate> coordinates)
    {
        return coordinates.Select(c => CoordinateHelper.ToOrthoProjectedCoordinate(c).ToSatMapPosition()).ToArray();
    }

    public static List<Vector3> ToSatMapPositions(this List<Waypoint> waypoints)
    {
        return waypoints.Select(w => w.SatMapPosition).ToList();
    }

    #endregion

    /// <summary>
    /// The mission type's name as the unit panel shows it.
    /// </summary>
    public static string getShortName(this MissionType missionType)
    {
        return Language.Get("MISSION_TYPE_" + missionType.ToString().ToUpper());
    }

    public static List<Waypoint> ToWaypoints(this List<WaypointInfo> waypoints, Unit owner)
    {
        return waypoints == null ? new List<Waypoint>() : waypoints.Select(w => new Waypoint(w, owner)).ToList();
    }

    #region Game objects

    /// <summary>
    /// Puts the object and everything under it on one layer.
    /// </summary>
    public static void SetLayerRecursively(this GameObject gameObject, int layer)
    {
        gameObject.layer = layer;
        foreach (Transform child in gameObject.transform)
        {
            child.gameObject.SetLayerRecursively(layer);
        }
    }

    /// <summary>
    /// Lets an effect play for delay seconds, stops its particle emitters and waits until their
    /// particles are gone; then gives it back to the object pool, or destroys it when it is not
    /// pooled.
    /// </summary>
    public static IEnumerator ResetEffect(this GameObject effect, float delay = 0f, bool poolObject = true)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        if (effect == null)
        {
            yield break;
        }

        ParticleEmitter[] emitters = effect.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter emitter in emitters)
        {
            emitter.emit = false;
        }
        while (emitters.Any(emitter => emitter != null && emitter.particleCount > 0))
        {
            yield return null;
        }

        if (effect != null)
        {
            if (poolObject && ObjectPoolManager.Instance != null)
            {
                ObjectPoolManager.Instance.PoolObject(effect);
            }
            else
            {
                UnityEngine.Object.Destroy(effect);
            }
        }
    }

    #endregion

    #region Volume

    /// <summary>
    /// 1 is 0 dB and 0.5 about -6 dB; silence is taken as -80 dB.
    /// </summary>
    public static float ToDecibelFromVolume(this float volume)
    {
        return 20f * (float)Math.Log10(Mathf.Max(volume, 0.0001f));
    }

    public static float ToVolumeFromDecibel(this float decibel)
    {
        return Mathf.Pow(10f, decibel / 20f);
    }

    #endregion

    /// <summary>
    /// The same width, height and refresh rate.
    /// </summary>
    public static bool Matches(this Resolution resolution, Resolution other)
    {
        return resolution.width == other.width && resolution.height == other.height && resolution.refreshRate == other.refreshRate;
    }

    /// <summary>
    /// Hours, minutes and seconds, such as 26:05:09 for a day, two hours, five minutes and nine
    /// seconds.
    /// </summary>
    public static string ToShortString(this TimeSpan time)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", Math.Floor(time.TotalHours), time.Minutes, time.Seconds);
    }

    /// <summary>
    /// Brings an angle into -360..360 and clamps it to min..max.
    /// </summary>
    public static float To360Clamped(float angle, float min, float max)
    {
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Each component is picked at random between the matching components of min and max.
    /// </summary>
    public static Vector3 RandomVector(Vector3 min, Vector3 max)
    {
        return new Vector3(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y),
            UnityEngine.Random.Range(min.z, max.z));
    }
}
