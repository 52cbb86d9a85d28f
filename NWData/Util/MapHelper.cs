using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// Sums on the globe (a sphere of the earth's mean radius): distances, bearings, positions
    /// reached by moving, and the conversions the units need.
    /// </summary>
    public static class MapHelper
    {
        public const double EarthRadiusM = 6371000.0;

        /// <summary>Heights (m) of the height and depth marks a unit can be ordered to.</summary>
        static readonly HeightDepthPoints[] _Marks =
        {
            HeightDepthPoints.Orbital, HeightDepthPoints.HighAltitude, HeightDepthPoints.MediumAltitude,
            HeightDepthPoints.LowAltitude, HeightDepthPoints.Ground, HeightDepthPoints.Surface,
            HeightDepthPoints.ThermalLayer, HeightDepthPoints.UpperLayer, HeightDepthPoints.Littoral,
            HeightDepthPoints.MidLayer, HeightDepthPoints.BottomLayer, HeightDepthPoints.DeepFloor
        };
        static readonly double[] _MarksM = { 10500, 7500, 2000, 100, 10, 0, -10, -50, -100, -700, -1000, -5000 };

        #region Conversions

        public static double ToRadian(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>Radians to degrees, as a bearing from 0 up to 360.</summary>
        public static double ToDegreeBearing(double radians)
        {
            double degrees = radians * 180.0 / Math.PI % 360.0;
            return degrees < 0 ? degrees + 360.0 : degrees;
        }

        public static double ToMperSecFromKph(double speedKph)
        {
            return speedKph / 3.6;
        }

        public static double ToNmilesFromMeters(this double meters)
        {
            return meters / 1852.0;
        }

        public static double Clamp(double value, double min, double max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static int GetHighestValue(params int[] values)
        {
            return values.Max();
        }

        #endregion

        #region Heights

        public static double GetElevationMFromHeightDepthMark(HeightDepthPoints heightDepthPoints)
        {
            switch (heightDepthPoints)
            {
                case HeightDepthPoints.Atmosphere:
                    return 20000;
                case HeightDepthPoints.Airborne:
                    return 1000;
                case HeightDepthPoints.VERY_LOW:
                    return 50;
                case HeightDepthPoints.HOVER:
                    return 30;
                case HeightDepthPoints.Minimum:
                case HeightDepthPoints.FlightDeck:
                    return 0;
                case HeightDepthPoints.Periscope:
                    return -15;
                case HeightDepthPoints.Deploy:
                    return -50;
                case HeightDepthPoints.SubSearch:
                    return -100;
                case HeightDepthPoints.SubDeep:
                    return -300;
                case HeightDepthPoints.MaxDepth:
                    return -5000;
            }
            int index = Array.IndexOf(_Marks, heightDepthPoints);
            return index < 0 ? 0 : _MarksM[index];
        }

        /// <summary>The height or depth mark nearest to the height.</summary>
        public static HeightDepthPoints ToHeightDepthMark(double heightOverSeaLevelM)
        {
            int best = 0;
            for (int i = 1; i < _MarksM.Length; i++)
            {
                if (Math.Abs(_MarksM[i] - heightOverSeaLevelM) < Math.Abs(_MarksM[best] - heightOverSeaLevelM))
                {
                    best = i;
                }
            }
            return _Marks[best];
        }

        #endregion

        #region Distances and bearings

        /// <summary>Great circle distance.</summary>
        public static double CalculateDistanceM(Coordinate from, Coordinate to)
        {
            double lat1 = ToRadian(from.LatitudeDeg);
            double lat2 = ToRadian(to.LatitudeDeg);
            double dLat = lat2 - lat1;
            double dLon = ToRadian(to.LongitudeDeg - from.LongitudeDeg);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusM * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>Distance on a flat map around the two points; good for short distances.</summary>
        public static double CalculateDistanceApproxM(Coordinate from, Coordinate to)
        {
            double x = ToRadian(to.LongitudeDeg - from.LongitudeDeg) * Math.Cos(ToRadian((from.LatitudeDeg + to.LatitudeDeg) / 2));
            double y = ToRadian(to.LatitudeDeg - from.LatitudeDeg);
            return Math.Sqrt(x * x + y * y) * EarthRadiusM;
        }

        public static double CalculateDistanceRoughM(Coordinate from, Coordinate to)
        {
            return CalculateDistanceApproxM(from, to);
        }

        /// <summary>Distance counting the difference in height, when both heights are known.</summary>
        public static double CalculateDistance3DM(Position from, Position to)
        {
            double distanceM = CalculateDistanceM(from.Coordinate, to.Coordinate);
            double heightM = (from.HeightOverSeaLevelM - to.HeightOverSeaLevelM) ?? 0;
            return Math.Sqrt(distanceM * distanceM + heightM * heightM);
        }

        /// <summary>True when the distance in 3D is at most maxDistanceM; distanceM is set either way.</summary>
        public static bool IsDistanceShorterThan(Position from, Position to, double maxDistanceM, out double distanceM)
        {
            distanceM = CalculateDistance3DM(from, to);
            return distanceM <= maxDistanceM;
        }

        /// <summary>Initial great circle bearing from one point to the other, 0 up to 360.</summary>
        public static double CalculateBearingDegrees(Coordinate from, Coordinate to)
        {
            double lat1 = ToRadian(from.LatitudeDeg);
            double lat2 = ToRadian(to.LatitudeDeg);
            double dLon = ToRadian(to.LongitudeDeg - from.LongitudeDeg);
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            return ToDegreeBearing(Math.Atan2(y, x));
        }

        #endregion

        #region New positions

        /// <summary>The point reached from a point along a great circle at a bearing.</summary>
        public static Coordinate CalculateNewPosition2(Coordinate from, double bearingDeg, double distanceM)
        {
            double lat1 = ToRadian(from.LatitudeDeg);
            double lon1 = ToRadian(from.LongitudeDeg);
            double bearing = ToRadian(bearingDeg);
            double d = distanceM / EarthRadiusM;
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(bearing));
            double lon2 = lon1 + Math.Atan2(Math.Sin(bearing) * Math.Sin(d) * Math.Cos(lat1),
                                            Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
            return new Coordinate(lat2 * 180.0 / Math.PI, NormalizeLongitude(lon2 * 180.0 / Math.PI));
        }

        /// <summary>The point reached on a flat map around the point; good for short distances.</summary>
        public static Coordinate CalculateNewPositionApprox(Coordinate from, double bearingDeg, double distanceM)
        {
            double bearing = ToRadian(bearingDeg);
            double dLat = distanceM * Math.Cos(bearing) / EarthRadiusM;
            double dLon = distanceM * Math.Sin(bearing) / (EarthRadiusM * Math.Cos(ToRadian(from.LatitudeDeg)));
            return new Coordinate(from.LatitudeDeg + dLat * 180.0 / Math.PI,
                                  NormalizeLongitude(from.LongitudeDeg + dLon * 180.0 / Math.PI));
        }

        /// <summary>
        /// The position at an offset from a position, turned with the position's bearing (right
        /// is to starboard, forward is ahead); the result keeps the bearing.
        /// </summary>
        public static Position CalculatePositionFromOffset2(Position position, PositionOffset offset)
        {
            double distanceM = Math.Sqrt(offset.RightM * offset.RightM + offset.ForwardM * offset.ForwardM);
            double bearingDeg = ToDegreeBearing(Math.Atan2(offset.RightM, offset.ForwardM) + ToRadian(position.BearingDeg ?? 0));
            var result = new Position(CalculateNewPosition2(position.Coordinate, bearingDeg, distanceM));
            result.BearingDeg = position.BearingDeg;
            if (position.HeightOverSeaLevelM.HasValue)
            {
                result.HeightOverSeaLevelM = position.HeightOverSeaLevelM + offset.UpM;
            }
            return result;
        }

        /// <summary>
        /// Coordinates of a square grid, spacingM apart, around a centre; count points at least.
        /// </summary>
        public static List<Coordinate> CreateCoordinateGrid(Coordinate center, int count, double spacingM)
        {
            var list = new List<Coordinate>();
            int side = (int)Math.Ceiling(Math.Sqrt(count));
            double startM = -(side - 1) * spacingM / 2;
            for (int row = 0; row < side; row++)
            {
                Coordinate rowStart = CalculateNewPositionApprox(center, 0, startM + row * spacingM);
                for (int column = 0; column < side; column++)
                {
                    list.Add(CalculateNewPositionApprox(rowStart, 90, startM + column * spacingM));
                }
            }
            return list;
        }

        static double NormalizeLongitude(double longitudeDeg)
        {
            longitudeDeg = (longitudeDeg + 180.0) % 360.0;
            return (longitudeDeg < 0 ? longitudeDeg + 360.0 : longitudeDeg) - 180.0;
        }

        #endregion

        #region Relationship

        /// <summary>
        /// How the other unit moves relative to this one: RelativeSpeed is how fast (km/h) the
        /// distance grows (negative while they close); RelativeBearing is Ahead while the other
        /// heads towards this one (or stands still), Astern while it heads away and this one
        /// follows it, and MovingAway while it heads away otherwise.
        /// </summary>
        public static PositionRelationship CalculatePositionRelationship(Position position, double speedKph,
                                                                         Position otherPosition, double otherSpeedKph)
        {
            double bearingToOther = ToRadian(CalculateBearingDegrees(position.Coordinate, otherPosition.Coordinate));
            double closingOwn = speedKph * Math.Cos(ToRadian(position.BearingDeg ?? 0) - bearingToOther);
            double openingOther = otherSpeedKph * Math.Cos(ToRadian(otherPosition.BearingDeg ?? 0) - bearingToOther);

            var relationship = new PositionRelationship();
            relationship.RelativeSpeed = openingOther - closingOwn;
            if (otherSpeedKph <= 0 || openingOther <= 0)
            {
                relationship.RelativeBearing = RelativeBearing.Ahead;
            }
            else if (closingOwn > 0)
            {
                relationship.RelativeBearing = RelativeBearing.Astern;
            }
            else
            {
                relationship.RelativeBearing = RelativeBearing.MovingAway;
            }
            return relationship;
        }

        #endregion
    }
}
