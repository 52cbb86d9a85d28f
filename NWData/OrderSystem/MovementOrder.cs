using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// A unit's route: waypoints visited in order, once or (IsRecurring) round and round.
    /// </summary>
    public class MovementOrder : BaseOrder
    {
        readonly List<Waypoint> _Waypoints = new List<Waypoint>();

        public MovementOrder()
        {
            OrderType = OrderType.Move;
        }

        public MovementOrder(Waypoint waypoint) : this()
        {
            AddWaypoint(waypoint);
        }

        public bool IsRecurring { get; set; }

        public virtual int CountWaypoints
        {
            get { return _Waypoints.Count; }
        }

        public virtual bool HasMoreWaypoints
        {
            get { return _Waypoints.Count > 0; }
        }

        public void AddWaypoint(Waypoint waypoint)
        {
            _Waypoints.Add(waypoint);
        }

        public void AddWaypointToTop(Waypoint waypoint)
        {
            _Waypoints.Insert(0, waypoint);
        }

        public void ClearAllWaypoints()
        {
            _Waypoints.Clear();
        }

        public void RemoveEvasionWaypoints()
        {
            _Waypoints.RemoveAll(w => w.IsAutomaticEvasionPoint);
        }

        /// <summary>The waypoints, the active one first.</summary>
        public List<Waypoint> GetWaypoints()
        {
            return new List<Waypoint>(_Waypoints);
        }

        public virtual Waypoint GetActiveWaypoint()
        {
            return _Waypoints.Count > 0 ? _Waypoints[0] : null;
        }

        /// <summary>Leaves the active waypoint; a recurring route puts it back at the end.</summary>
        public virtual void ActivateNextWaypoint()
        {
            if (_Waypoints.Count == 0)
            {
                return;
            }
            Waypoint waypoint = _Waypoints[0];
            _Waypoints.RemoveAt(0);
            if (IsRecurring && !waypoint.IsNotRecurring)
            {
                waypoint.HasOrdersBeenExecuted = false;
                _Waypoints.Add(waypoint);
            }
        }
    }
}
