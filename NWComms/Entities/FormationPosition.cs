using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A place in a formation, as an offset from the group's main unit.
    /// </summary>
    public class FormationPosition
    {
        public string Id { get; set; }
        public PositionOffset PositionOffset { get; set; } = new PositionOffset();
        public Role? Role { get; set; }
        public UnitType? UnitType { get; set; }
        public string AssignedUnitId { get; set; }
        public bool IsAssigned { get; set; }
    }
}
