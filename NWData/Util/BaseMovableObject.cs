using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// Something with a place in the game world that can move: where it is, where it heads and
    /// how fast, and whether its owner must be sent its state again.
    /// </summary>
    public class BaseMovableObject
    {
        protected double _ActualSpeedKph;

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>Null while the object is not in the world (carried by another unit).</summary>
        public Position Position { get; set; }

        /// <summary>Sets both the actual and the desired speed.</summary>
        public virtual double ActualSpeedKph
        {
            get { return _ActualSpeedKph; }
            set
            {
                _ActualSpeedKph = value;
                DesiredSpeedKph = value;
            }
        }

        public double DesiredSpeedKph { get; set; }

        /// <summary>The bearing of the position.</summary>
        public double? ActualBearingDeg
        {
            get { return Position == null ? null : Position.BearingDeg; }
            set
            {
                if (Position != null)
                {
                    Position.BearingDeg = value;
                }
            }
        }

        public double? DesiredBearingDeg { get; set; }

        /// <summary>The height of the position.</summary>
        public double? ActualHeightOverSeaLevelM
        {
            get { return Position == null ? null : Position.HeightOverSeaLevelM; }
            set
            {
                if (Position != null)
                {
                    Position.HeightOverSeaLevelM = value;
                }
            }
        }

        public double? DesiredHeightOverSeaLevelM { get; set; }

        public bool IsMarkedForDeletion { get; set; }

        public DirtyStatus DirtySetting { get; set; }
    }
}
