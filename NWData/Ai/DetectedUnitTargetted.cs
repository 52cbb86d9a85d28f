using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// An attack under way on a detected unit: the missile fired at it, or the unit closing in on it.
    /// </summary>
    public class DetectedUnitTargetted
    {
        public DetectedUnitTargetted(MissileUnit missile, BaseUnit unit)
        {
            Missile = missile;
            Unit = unit;
        }

        public MissileUnit Missile { get; set; }

        public BaseUnit Unit { get; set; }
    }
}
