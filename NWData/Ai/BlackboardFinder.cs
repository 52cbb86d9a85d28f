using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// Finds the blackboard's objects of one type.
    /// </summary>
    public class BlackboardFinder<T> where T : IBlackboardObject
    {
        /// <summary>The objects of the type within the distance of the coordinate, nearest first.</summary>
        public IEnumerable<IBlackboardObject> GetAllSortedByCoordinateAndType(Coordinate coordinate, double maxDistanceM)
        {
            return BlackboardController.Objects.OfType<T>().Cast<IBlackboardObject>()
                .Select(o => new { Object = o, DistanceM = o.DistanceToM(coordinate) })
                .Where(o => o.DistanceM <= maxDistanceM)
                .OrderBy(o => o.DistanceM)
                .Select(o => o.Object)
                .ToList();
        }
    }
}
