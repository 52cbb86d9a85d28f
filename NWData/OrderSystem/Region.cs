using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// An area on the map, as the corners of its outline.
    /// </summary>
    public class Region
    {
        public List<Coordinate> Coordinates { get; set; } = new List<Coordinate>();

        public static Region FromCoordinates(Coordinate[] coordinates)
        {
            return new Region { Coordinates = new List<Coordinate>(coordinates) };
        }
    }
}
