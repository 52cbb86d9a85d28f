using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An area, as the corners of its outline.
    /// </summary>
    public class RegionInfo
    {
        public List<PositionInfo> Coordinates { get; set; } = new List<PositionInfo>();

        public int Count
        {
            get { return Coordinates.Count; }
        }
    }
}
