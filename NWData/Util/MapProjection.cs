using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// The map's projection: the one PositionInfo.CalculateOrthoCoordinates uses.
    /// </summary>
    public static class MapProjection
    {
        public static ProjCoordinate ToOrthoProjectedCoordinate(Coordinate coordinate)
        {
            var info = new PositionInfo(coordinate.LatitudeDeg, coordinate.LongitudeDeg);
            return new ProjCoordinate(info.LatitudeOrthoProjected, info.LongitudeOrthoProjected);
        }
    }
}
