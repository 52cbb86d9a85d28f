/*
 * Client-side waypoint wrapping a WaypointInfo and linking back to its owning unit; its map
 * position is computed once at construction.
 */
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class Waypoint
{
    public Waypoint(WaypointInfo info, Unit owner)
    {
        Info = info;
        SatMapPosition = info.Position.ToSatMapPosition();
        Owner = owner;
    }

    public Vector3 SatMapPosition
    {
        get;
        set;
    }

    public WaypointInfo Info
    {
        get;
        private set;
    }

    public Unit Owner
    {
        get;
        set;
    }

    /// <summary>
    /// Compares by reference with the owner's final waypoint; returns false without an owner or
    /// waypoints.
    /// </summary>
    public bool IsLastWaypoint()
    {
        if (Owner != null && Owner.Waypoints.Count > 0)
        {
            return this == Owner.Waypoints[Owner.Waypoints.Count - 1];
        }
        return false;
    }
}
