/*
 * A temporary marker icon, created at the vector-line height from the "map_marker" icon object,
 * that inherits zoom scaling and selection handling from the base icon.
 */
using UnityEngine;

public class SatMapMarker : BaseSatMapIcon {
    public float TimeToLive;

    public static SatMapMarker Create(Vector3 position) {
        position.y = SatelliteMapManager.VectorLineLayer;
        GameObject gameObj = SatelliteMapManager.CreateSatMapIconObject("map_marker", position, Quaternion.identity);
        if (gameObj != null) {            
            SatMapMarker mapMarker = gameObj.AddComponent<SatMapMarker>();
            return mapMarker;
        }
        // Null when the icon object could not be created.
        return null;
    }

    protected override void Update() {
        base.Update();

        // Counts real seconds, unaffected by time compression; a value of 0 or less keeps the
        // marker indefinitely.
        if (TimeToLive > 0) {
            TimeToLive -= Time.deltaTime;
            if (TimeToLive <= 0) {                
                Destroy(gameObject);
            }
        }
    }    
}
