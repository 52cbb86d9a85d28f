using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// How a group's units place themselves around its main unit.
    /// </summary>
    public class Formation
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public bool IsAircraftFormation { get; set; }
        public List<FormationPosition> FormationPositions { get; set; } = new List<FormationPosition>();

        public Formation Clone()
        {
            return CommsMarshaller.Copy(this);
        }

        public FormationPosition GetFormationPositionById(string id)
        {
            return FormationPositions.Find(p => p.Id == id);
        }
    }
}
