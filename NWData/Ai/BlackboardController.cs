using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// The blackboard: the effects (jamming, chaff) that are in the world now.
    /// </summary>
    public static class BlackboardController
    {
        public static List<IBlackboardObject> Objects { get; } = new List<IBlackboardObject>();
    }
}
