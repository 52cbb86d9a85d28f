using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An event of the game (a unit lost, landed, fired...), sent by the server; the ids' meaning depends on the type.
    /// </summary>
    public class GameStateInfo : IMarshallable
    {
        public GameStateInfo()
        {
        }

        public GameStateInfo(GameStateInfoType infoType, string id)
        {
            InfoType = infoType;
            Id = id;
        }

        public GameStateInfo(GameStateInfoType infoType, string id, string secondaryId)
        {
            InfoType = infoType;
            Id = id;
            SecondaryId = secondaryId;
        }

        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGameStateInfo; }
        }

        public GameStateInfoType InfoType { get; set; }
        public string Id { get; set; }
        public string SecondaryId { get; set; }
        public string UnitClassId { get; set; }
        public string WeaponClassId { get; set; }
        public int Count { get; set; }
        public double BearingDeg { get; set; }
        public double RadiusM { get; set; }
        public PositionInfo Position { get; set; }
    }
}
