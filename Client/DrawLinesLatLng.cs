/*
 * When the component starts, draws one 3D Vectrosity line through Coordinates on the SatelliteMap
 * layer using LineTexture. It then stores in Length the distance between the first two
 * coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLinesLatLng : MonoBehaviour
{
    public List<Coordinate> Coordinates;
    public string Name;
    public Texture2D LineTexture;
    public float Width;
    public float Length;

    void Start ()
    {
        var material = new Material(Shader.Find("UnlitAlpha"));
        material.mainTexture = LineTexture;
        var coords = Coordinates.ToSatMapCoordinates();
        foreach(var temp in coords)
            Debug.Log(temp.ToString());

        Vector.DrawLine3D(new VectorLine(Name, Coordinates.ToSatMapCoordinates(), material, Width) {vectorObject = {layer = LayerMask.NameToLayer("SatelliteMap") } });
        // Reads Coordinates[0] and Coordinates[1], so a list with fewer than two entries throws
        // here.
        this.Length = (float)CoordinateHelper.CalculateDistanceInKm(this.Coordinates[0], this.Coordinates[1], 1000);
    }
}
