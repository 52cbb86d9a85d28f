namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One objective of a scenario player, with its progress.
    /// </summary>
    public class PlayerObjective
    {
        public string DescriptionPlayer { get; set; }
        public int CountDesired { get; set; }
        public int CountCurrent { get; set; }
        public bool IsPassiveObjective { get; set; }
        public bool HasBeenTriggered { get; set; }
        /// <summary>
        /// Met when the player's client sends this trigger signal, after the player selects a unit
        /// of class TriggerUnitClassId; empty for an objective met by destroying enemy units.
        /// </summary>
        public string TriggerSignal { get; set; }
        public string TriggerUnitClassId { get; set; }
    }
}
