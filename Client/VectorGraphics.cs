/*
 * Builds 3D vector lines on the satellite map and draws them at once: a range ring around a
 * position, sized by a distance in metres, and lines through two or more points. Each line takes
 * its width, and the ring its segment count, from GUIManager.Instance, and each is put under a
 * parent object on that parent's layer.
 */
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class VectorGraphics
{
    /// <summary>
    ///   Creates the sat map circle.
    /// </summary>
    /// <param name = "pos">The pos.</param>
    /// <param name = "distanceM">The distance_ m.</param>
    /// <param name = "material">The material.</param>
    /// <param name = "parent">The parent.</param>
    /// <param name = "active">if set to <c>true</c> [active].</param>
    /// <param name = "lineName">Name of the line.</param>
    /// <returns>The created vector line</returns>
    public static VectorLine CreateSatMapCircle(PositionInfo pos, float distanceM, Material material, GameObject parent, bool active, string lineName)
    {
        var coordinate = new Coordinate(pos);
        // Offset the centre by distanceM at angles 0 and 90, then measure both results in map
        // space. This gives two separate radii, so the ring becomes an ellipse wherever the map
        // scales those directions differently.
        var coordinate2 = CoordinateHelper.CalculateNewPosition2(coordinate, 0d, distanceM);
        var coordinate3 = CoordinateHelper.CalculateNewPosition2(coordinate, 90d, distanceM);
        var vector3 = coordinate2.ToOrthoCoordinate().ToSatMapPosition();
        var vector4 = coordinate3.ToOrthoCoordinate().ToSatMapPosition();
        var num1 = Vector3.Distance(pos.ToSatMapPosition(), vector3);
        var num2 = Vector3.Distance(pos.ToSatMapPosition(), vector4);
        // One point more than the segment count, for example 64 segments give 65 points.
        var points = new Vector3[GUIManager.Instance.RangeCircleSegmentCount + 1];

        var vectorLine = new VectorLine(lineName, points, material, GUIManager.Instance.VectorLineWidth, 0, LineType.Continuous, Joins.None);
        vectorLine.vectorObject.active = active;
        vectorLine.vectorObject.transform.parent = parent.transform;
        // The line object sits at the centre, so the ellipse below is built around Vector3.zero in
        // local space.
        vectorLine.vectorObject.transform.position = pos.ToSatMapVectorPosition();
        vectorLine.vectorObject.layer = parent.layer;
        // num2 (the 90-degree radius) is passed before num1 (the 0-degree radius).
        Vector.MakeEllipseInLine(vectorLine, Vector3.zero, num2, num1, GUIManager.Instance.RangeCircleSegmentCount, 0.0f, 0, true);
        Vector.DrawLine3D(vectorLine);
        return vectorLine;
    }

    public static VectorLine CreateLine(Vector3 start, Vector3 end, Material material, GameObject parent, string lineName)
    {
        var points = new[]
                         {
                             start,
                             end
                         };
        var vectorLine = new VectorLine(lineName, points, material, GUIManager.Instance.VectorLineWidth, 0, LineType.Continuous, Joins.None);
        // Copying the parent's layer makes the camera culling masks that show the parent show the
        // line too. The parent must not be null.
        vectorLine.vectorObject.layer = parent.layer;
        vectorLine.vectorObject.transform.parent = parent.transform;
        Vector.DrawLine3D(vectorLine);
        return vectorLine;
    }

    public static VectorLine CreateLine(Vector3[] points, Material material, GameObject parent, string lineName)
    {
        var vectorLine = new VectorLine(lineName, points, material, GUIManager.Instance.VectorLineWidth, 0, LineType.Continuous, Joins.None);
        vectorLine.vectorObject.layer = parent.layer;
        vectorLine.vectorObject.transform.parent = parent.transform;
        Vector.DrawLine3D(vectorLine);
        return vectorLine;
    }
}
