/*
 * Marks a waypoint on the satellite map, placed just above the waypoint's position. Each frame the
 * icon moves onto the detected unit the waypoint targets, or else the player unit it returns to,
 * when that id is set and the unit is found.
 */
using UnityEngine;

class WaypointSatMapIcon : BaseSatMapIcon {
    private Waypoint _Waypoint;
    
    public Waypoint Waypoint {
        get {
            return _Waypoint;
        }
        set {
            if (_Waypoint != value) {
                _Waypoint = value;

                if (_Waypoint != null) {
                    Vector3 pos = _Waypoint.SatMapPosition;
                    // The icon is raised by one unit in height above the waypoint.
                    pos.y++;
                    transform.position = pos;
                }
            }
        }
    }

    protected override void Update() {
        base.Update();

        if (_Waypoint != null) {
            Vector3 movePosition = Vector3.zero;
            // A target id takes precedence over a returning-to id, even when the target cannot be
            // found.
            if (!string.IsNullOrEmpty(_Waypoint.Info.TargetDetectedUnitId)) {
                DetectedUnit detectedUnit = UnitManager.Instance.GetDetectedUnit(_Waypoint.Info.TargetDetectedUnitId);
                if (detectedUnit != null) {
                    movePosition = detectedUnit.SatMapPosition;
                }
            }
            else if (!string.IsNullOrEmpty(_Waypoint.Info.ReturningToUnitId)) {
                Unit unit = UnitManager.Instance.GetPlayerUnit(_Waypoint.Info.ReturningToUnitId);
                if (unit != null) {
                    movePosition = unit.SatMapPosition;
                }
            }
            
            // Zero means no unit was found, so the icon stays where it is; otherwise it moves onto
            // the unit, one unit above the waypoint's height.
            if (movePosition != Vector3.zero) {
                movePosition.y = _Waypoint.SatMapPosition.y + 1f;
                transform.position = movePosition;
            }
        }
    }
}
