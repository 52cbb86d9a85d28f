using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// Detected enemy units a player knows to move together as a group.
    /// </summary>
    public class DetectedGroup
    {
        public DetectedGroup(Player ownerPlayer, Group refersToGroup)
        {
            Id = GameManager.Instance.GetNewId();
            OwnerPlayer = ownerPlayer;
            RefersToGroup = refersToGroup;
            DirtySetting = DirtyStatus.IsDirtyNew;
        }

        public string Id { get; set; }

        public Player OwnerPlayer { get; set; }

        public Group RefersToGroup { get; set; }

        public List<DetectedUnit> DetectedUnits { get; } = new List<DetectedUnit>();

        public bool IsMarkedForDeletion { get; set; }

        public DirtyStatus DirtySetting { get; set; }

        public DetectedGroupInfo GetDetectedGroupInfo()
        {
            return new DetectedGroupInfo
            {
                Id = Id,
                Name = "Group of " + DetectedUnits.Count,
                DetectedUnitIds = DetectedUnits.Select(d => d.Id).ToList()
            };
        }
    }
}
