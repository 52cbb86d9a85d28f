using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A person who plays on this computer, and the scenarios the person has played.
    /// </summary>
    public class User
    {
        public string Id { get; set; }
        public List<UserPlayedScenario> UserPlayedScenarios { get; set; } = new List<UserPlayedScenario>();
    }
}
