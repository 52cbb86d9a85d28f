using System;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// A point on the globe in degrees: latitude north positive, longitude east positive.
    /// </summary>
    public class Coordinate
    {
        public Coordinate()
        {
        }

        public Coordinate(double latitudeDeg, double longitudeDeg)
        {
            LatitudeDeg = latitudeDeg;
            LongitudeDeg = longitudeDeg;
        }

        public double LatitudeDeg { get; set; }

        public double LongitudeDeg { get; set; }

        public Coordinate Clone()
        {
            return new Coordinate(LatitudeDeg, LongitudeDeg);
        }

        public override string ToString()
        {
            return string.Format("{0:0.000}{1} {2:0.000}{3}",
                Math.Abs(LatitudeDeg), LatitudeDeg < 0 ? "S" : "N", Math.Abs(LongitudeDeg), LongitudeDeg < 0 ? "W" : "E");
        }
    }
}
