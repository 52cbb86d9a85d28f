using System;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// Where something is: a coordinate, and when known its height over sea level (negative
    /// below the surface) and its bearing.
    /// </summary>
    public class Position
    {
        public Position()
        {
            Coordinate = new Coordinate();
        }

        public Position(Coordinate coordinate)
        {
            Coordinate = coordinate;
        }

        public Position(PositionInfo positionInfo)
        {
            Coordinate = new Coordinate(positionInfo.Latitude, positionInfo.Longitude);
            if (positionInfo.HasHeightOverSeaLevel)
            {
                HeightOverSeaLevelM = positionInfo.HeightOverSeaLevelM;
            }
            BearingDeg = positionInfo.BearingDeg;
        }

        #region Properties

        public Coordinate Coordinate { get; set; }

        public double? HeightOverSeaLevelM { get; set; }

        public double? BearingDeg { get; set; }

        public bool HasHeightOverSeaLevel
        {
            get { return HeightOverSeaLevelM.HasValue; }
        }

        public bool HasBearing
        {
            get { return BearingDeg.HasValue; }
        }

        #endregion

        #region Methods

        public Position Clone()
        {
            return new Position(Coordinate.Clone()) { HeightOverSeaLevelM = HeightOverSeaLevelM, BearingDeg = BearingDeg };
        }

        public void SetNewCoordinate(double latitudeDeg, double longitudeDeg)
        {
            Coordinate = new Coordinate(latitudeDeg, longitudeDeg);
        }

        /// <summary>
        /// A new position offset from this one, with the offset's right pointing east and its
        /// forward north; its height adds to this height.
        /// </summary>
        public Position Offset(PositionOffset offset)
        {
            Position position = Clone();
            double distanceM = Math.Sqrt(offset.RightM * offset.RightM + offset.ForwardM * offset.ForwardM);
            double bearingDeg = MapHelper.ToDegreeBearing(Math.Atan2(offset.RightM, offset.ForwardM));
            position.Coordinate = MapHelper.CalculateNewPosition2(Coordinate, bearingDeg, distanceM);
            if (HeightOverSeaLevelM.HasValue && offset.UpM != 0)
            {
                position.HeightOverSeaLevelM = HeightOverSeaLevelM + offset.UpM;
            }
            return position;
        }

        public PositionInfo GetPositionInfo()
        {
            var info = new PositionInfo(Coordinate.LatitudeDeg, Coordinate.LongitudeDeg);
            info.HasHeightOverSeaLevel = HeightOverSeaLevelM.HasValue;
            info.HeightOverSeaLevelM = (float)(HeightOverSeaLevelM ?? 0);
            info.HeightDepth = MapHelper.ToHeightDepthMark(HeightOverSeaLevelM ?? 0);
            info.BearingDeg = (float)(BearingDeg ?? 0);
            return info;
        }

        public override string ToString()
        {
            string text = Coordinate.ToString();
            if (HeightOverSeaLevelM.HasValue)
            {
                text += string.Format(" {0:0}m", HeightOverSeaLevelM.Value);
            }
            if (BearingDeg.HasValue)
            {
                text += string.Format(" {0:0}deg", BearingDeg.Value);
            }
            return text;
        }

        #endregion
    }
}
