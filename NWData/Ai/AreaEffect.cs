using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// An effect over a circle of the world for a while: chaff, radar or communications jamming.
    /// </summary>
    public class AreaEffect : IBlackboardObject
    {
        public AreaEffect(AreaEffectType areaEffectType)
        {
            AreaEffectType = areaEffectType;
        }

        public AreaEffectType AreaEffectType { get; set; }

        public Coordinate Coordinate { get; set; }

        public double RadiusM { get; set; }

        /// <summary>How much (percent) the effect degrades what it acts on.</summary>
        public double Strength { get; set; }

        public double TimeToLiveSec { get; set; }

        public string OwnerId { get; set; }

        public BaseWeapon Weapon { get; set; }

        public double DistanceToM(Coordinate coordinate)
        {
            return MapHelper.CalculateDistanceM(Coordinate, coordinate);
        }
    }
}
