using System;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// Where a unit or a detection is and how it moves, sent by the server; also a plain
    /// position in orders and messages.
    /// </summary>
    public class PositionInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallablePositionInfo; }
        }

        public PositionInfo()
        {
        }

        public PositionInfo(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            CalculateOrthoCoordinates();
        }

        #region Properties

        /// <summary>The unit, or the detection when IsDetection, this position belongs to.</summary>
        public string UnitId { get; set; }
        public bool IsDetection { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double LatitudeOrthoProjected { get; set; }
        public double LongitudeOrthoProjected { get; set; }

        public bool HasHeightOverSeaLevel { get; set; }
        public float HeightOverSeaLevelM { get; set; }
        public HeightDepthPoints HeightDepth { get; set; }

        public float BearingDeg { get; set; }
        public float ActualSpeedKph { get; set; }

        public float EtaCurrentWaypointSec { get; set; }
        public float EtaAllWaypointsSec { get; set; }

        public TimeSpan EtaCurrentWaypoint
        {
            get { return TimeSpan.FromSeconds(EtaCurrentWaypointSec); }
        }

        public TimeSpan EtaAllWaypoints
        {
            get { return TimeSpan.FromSeconds(EtaAllWaypointsSec); }
        }

        /// <summary>Fuel used, as a percentage of what the unit needs to return to base.</summary>
        public int BingoFuelPercent { get; set; }
        public float FuelDistanceRemainingM { get; set; }
        public bool IsAtFormationPosition { get; set; }

        #endregion

        /// <summary>
        /// Sets the projected coordinates from Latitude and Longitude: an orthographic projection
        /// centred on the North Pole, with the unit sphere scaled so one unit is one degree of arc
        /// (LongitudeOrthoProjected grows towards 90°E, LatitudeOrthoProjected towards 180°).
        /// </summary>
        public void CalculateOrthoCoordinates()
        {
            const double degrees = 180.0 / Math.PI;
            double latitude = Latitude / degrees;
            double longitude = Longitude / degrees;
            LongitudeOrthoProjected = Math.Cos(latitude) * Math.Sin(longitude) * degrees;
            LatitudeOrthoProjected = -Math.Cos(latitude) * Math.Cos(longitude) * degrees;
        }

        public override string ToString()
        {
            return string.Format("{0:0.000}{1} {2:0.000}{3}",
                Math.Abs(Latitude), Latitude < 0 ? "S" : "N", Math.Abs(Longitude), Longitude < 0 ? "W" : "E");
        }
    }
}
