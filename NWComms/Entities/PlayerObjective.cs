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
    }
}
