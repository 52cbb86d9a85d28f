using System.Collections.Generic;
using RALRENOR.NavalWar.NWData.Components;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// The hangar and flight deck of a carrier or base, and the aircraft in it. While it is not
    /// ready (after a launch, or damaged) no aircraft can take off.
    /// </summary>
    public class AircraftHangar : BaseComponent
    {
        public List<AircraftUnit> Aircraft { get; } = new List<AircraftUnit>();
    }
}
