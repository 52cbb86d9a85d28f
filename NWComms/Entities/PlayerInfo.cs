using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A player of a game and the player's settings, sent by the server.
    /// </summary>
    public class PlayerInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallablePlayerInfo; }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>The scenario side the player plays; empty until chosen.</summary>
        public string ScenarioPlayerId { get; set; }
        public bool IsAdministrator { get; set; }
        public bool IsPlayerPermittedToOpenFire { get; set; }
        public bool HasPlayerWonGame { get; set; }
        public bool HasPlayerLostGame { get; set; }
        public WeaponOrders DefaultWeaponOrders { get; set; }
        public bool IsAllUnknownContactsHostile { get; set; }
        public bool IsAutomaticallyEvadingAttacks { get; set; }
        public bool IsAutomaticallyRespondingToActiveSensor { get; set; }
        public bool IsAutomaticallyChangingTimeOnDetection { get; set; }
        public bool IsAutomaticallyChangingTimeOnBattleReport { get; set; }
        public bool IsAutomaticallyChangingTimeOnNoOrder { get; set; }
        public int TimeCompressionOnDetection { get; set; }
        public int TimeCompressionOnBattleReport { get; set; }
        public int TimeCompressionOnNoOrder { get; set; }
        public List<PlayerObjective> PlayerObjectives { get; set; } = new List<PlayerObjective>();
    }
}
