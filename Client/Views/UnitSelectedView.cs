/*
 * Builds "Prefabs/Satelite/unit_selected": the overlay put on the map icon of a selected unit or
 * group, a plain textured quad on the satellite units' layer (no collider, so the map's ray casts
 * still find the icon under it).
 */
using UnityEngine;

public static class UnitSelectedView
{
    public static Object Build()
    {
        GameObject overlay = new GameObject("unit_selected");
        overlay.layer = LayerMask.NameToLayer("SatelliteUnits");
        overlay.AddComponent<MeshRenderer>().material.mainTexture = Resources.Load("MapIcons/unit_selected", typeof(Texture2D)) as Texture2D;
        return overlay;
    }
}
