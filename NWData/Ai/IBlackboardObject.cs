using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// Something on the blackboard, the shared record of effects in the world.
    /// </summary>
    public interface IBlackboardObject
    {
        /// <summary>The player who owns it.</summary>
        string OwnerId { get; }

        double DistanceToM(Coordinate coordinate);
    }
}
