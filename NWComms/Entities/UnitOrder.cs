using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A player's order to one unit (Id). What the parameters mean depends on the order type;
    /// OrderFactory fills them. UnitOrders are further orders the unit carries out with this one,
    /// such as the speed and height of aircraft it launches.
    /// </summary>
    public class UnitOrder : IMarshallable
    {
        public virtual CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableUnitOrder; }
        }

        public string Id { get; set; }
        public UnitOrderType UnitOrderType { get; set; }
        /// <summary>The other unit, sensor, group, target or formation position the order is about.</summary>
        public string SecondId { get; set; }
        public bool IsParameter { get; set; }
        public string StringParameter { get; set; }
        public List<string> ParameterList { get; set; } = new List<string>();
        public PositionInfo Position { get; set; }
        public double RadiusM { get; set; }
        public bool IsDeep { get; set; }
        public UnitSpeedType UnitSpeedType { get; set; }
        public HeightDepthPoints HeightDepthPoints { get; set; }
        public SpecialOrders SpecialOrders { get; set; }
        public Formation Formation { get; set; }
        public bool RemoveAllExistingWaypoints { get; set; }
        public List<UnitOrder> UnitOrders { get; set; } = new List<UnitOrder>();
    }
}
