/*
 * Draws a jamming circle on the satellite map as a vector line, optionally following the mouse and
 * optionally removing itself after a lifetime measured in game time. Create builds the line and
 * attaches this component to the line's object, and the component redraws the line whenever the
 * satellite view zooms.
 */
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;

public class JammingAreaGfx : MonoBehaviour {
    public float TimeToLive;
    public VectorLine VectorLine;
    public bool FollowMouse;

    public static JammingAreaGfx Create(RALRENOR.NavalWar.NWComms.Entities.PositionInfo position, float radius, float timeToLive, bool followMouse) {
        VectorLine line = VectorGraphics.CreateSatMapCircle(position, radius,
            UnitySingleton<GUIManager>.Instance.JammingLineMaterial, UnitManager.Instance.SatMapUnitsObject, true,
            "JammingAreaGfx");

        JammingAreaGfx circle = line.vectorObject.AddComponent<JammingAreaGfx>();
        circle.TimeToLive = timeToLive;
        circle.VectorLine = line;
        circle.FollowMouse = followMouse;
        return circle;
    }

    public static JammingAreaGfx Create(RALRENOR.NavalWar.NWComms.Entities.PositionInfo position, float radius, float timeToLive) {
        return Create(position, radius, timeToLive, false);
    }

    public static JammingAreaGfx Create(RALRENOR.NavalWar.NWComms.Entities.PositionInfo position, float radius, bool followMouse) {
        // A time to live of 0 means the circle never expires on its own.
        return Create(position, radius, 0, followMouse);
    }

    void Start() {
        UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed += OnSateliteControllerZoomed;
    }

    void Update() {
        if (FollowMouse) {
            Vector3 position = UnitySingleton<InputManager>.Instance.MousePositionSatMap;
            // The height is pinned to the vector-line layer while the circle follows the cursor.
            position.y = SatelliteMapManager.VectorLineLayer;
            transform.position = position;
        }

        // Lifetime counts game time: with a compression factor of 10, a TimeToLive of 60 runs out
        // after 6 real seconds.
        if (TimeToLive > 0) {
            TimeToLive -= Time.deltaTime * (float)(UnitySingleton<GameManager>.Instance.GameInfo.RealTimeCompressionFactor);
            if (TimeToLive <= 0) {
                Destroy(gameObject);
            }
        }
    }

    void OnDestroy() {
        // Unsubscribes only while the camera manager still exists.
        if (UnitySingleton<CameraManager>.Instance != null) {
            UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed -= OnSateliteControllerZoomed;
        }
    }

    void OnSateliteControllerZoomed() {
        // The line is redrawn on each zoom so it matches the new view.
        Vector.DrawLine3D(VectorLine);
    }
}
