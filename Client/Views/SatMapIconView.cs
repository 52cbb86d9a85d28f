/*
 * Builds the satellite map prefab of a model, "Prefabs/Satelite/<model>": the flat icon that
 * stands for a unit, a group, a waypoint or a map marker on the map. Its renderer's material shows
 * the icon texture (a blank placeholder named after the model, which the icon code reads to find
 * its coloured and group variants), and a box collider of no height lets the map's ray casts find
 * the icon. It lies on the satellite units' layer, scaled to about 32 pixels at the map's reference
 * zoom.
 */
using UnityEngine;

public static class SatMapIconView
{
    public static Object Build(string model)
    {
        GameObject icon = new GameObject(model);
        icon.layer = LayerMask.NameToLayer("SatelliteUnits");
        icon.transform.localScale = new Vector3(40, 1, 40);
        Texture2D texture = new Texture2D(1, 1);
        texture.name = model;
        icon.AddComponent<MeshRenderer>().material.mainTexture = texture;
        icon.AddComponent<BoxCollider>().size = new Vector3(1, 0, 1);
        return icon;
    }
}
