/*
 * Geographic helpers of the client on the spherical earth: distance, bearing and the point a
 * distance away along a bearing (great circles), and the orthographic projection the server uses
 * (PositionInfo.CalculateOrthoCoordinates), returned as a Coordinate holding the projected values.
 */
using System;
using RALRENOR.NavalWar.NWComms.Entities;

public static class CoordinateHelper
{
    public const double EarthRadiusKm = 6371.0;

    const double Degrees = 180.0 / Math.PI;

    /// <summary>
    /// The great-circle distance in km times multiplier (1000 gives metres).
    /// </summary>
    public static float CalculateDistanceInKm(Coordinate from, Coordinate to, float multiplier)
    {
        double lat1 = from.Latitude / Degrees;
        double lat2 = to.Latitude / Degrees;
        double dLat = lat2 - lat1;
        double dLon = (to.Longitude - from.Longitude) / Degrees;
        double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                   Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        return (float)(EarthRadiusKm * c * multiplier);
    }

    /// <summary>
    /// The initial bearing from one coordinate to another, 0 to 360 degrees clockwise from north.
    /// </summary>
    public static float CalculateBearingDegrees(Coordinate from, Coordinate to)
    {
        double lat1 = from.Latitude / Degrees;
        double lat2 = to.Latitude / Degrees;
        double dLon = (to.Longitude - from.Longitude) / Degrees;
        double y = Math.Sin(dLon) * Math.Cos(lat2);
        double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
        return (float)((Math.Atan2(y, x) * Degrees + 360.0) % 360.0);
    }

    /// <summary>
    /// The coordinate reached from start after distanceM metres along bearingDeg.
    /// </summary>
    public static Coordinate CalculateNewPosition2(Coordinate start, double bearingDeg, double distanceM)
    {
        double angular = distanceM / 1000.0 / EarthRadiusKm;
        double bearing = bearingDeg / Degrees;
        double lat1 = start.Latitude / Degrees;
        double lon1 = start.Longitude / Degrees;
        double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angular) + Math.Cos(lat1) * Math.Sin(angular) * Math.Cos(bearing));
        double lon2 = lon1 + Math.Atan2(Math.Sin(bearing) * Math.Sin(angular) * Math.Cos(lat1),
                                        Math.Cos(angular) - Math.Sin(lat1) * Math.Sin(lat2));
        double longitude = (lon2 * Degrees + 540.0) % 360.0 - 180.0;
        return new Coordinate(lat2 * Degrees, longitude);
    }

    /// <summary>
    /// The projected coordinate: Latitude holds LatitudeOrthoProjected and Longitude
    /// LongitudeOrthoProjected.
    /// </summary>
    public static Coordinate ToOrthoProjectedCoordinate(Coordinate coordinate)
    {
        PositionInfo position = new PositionInfo(coordinate.Latitude, coordinate.Longitude);
        return new Coordinate(position.LatitudeOrthoProjected, position.LongitudeOrthoProjected);
    }

    public static Coordinate ToOrthoCoordinate(this Coordinate coordinate)
    {
        return ToOrthoProjectedCoordinate(coordinate);
    }
}
