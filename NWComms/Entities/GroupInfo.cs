namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One of the player's groups of units.
    /// </summary>
    public class GroupInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGroupInfo; }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string FormationId { get; set; }
        public int UnitCount { get; set; }
        public double MaxWeaponRangeAirM { get; set; }
        public double MaxWeaponRangeSurfaceM { get; set; }
        public double MaxWeaponRangeSubM { get; set; }
        public double MaxWeaponRangeLandM { get; set; }
    }
}
