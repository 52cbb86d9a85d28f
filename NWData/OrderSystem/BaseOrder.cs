using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// An order to a unit. What the parameters mean depends on the order type.
    /// </summary>
    public class BaseOrder
    {
        public BaseOrder()
        {
        }

        public BaseOrder(Player ownerPlayer, OrderType orderType)
        {
            OwnerPlayer = ownerPlayer;
            OrderType = orderType;
        }

        #region Properties

        public Player OwnerPlayer { get; set; }

        public OrderType OrderType { get; set; }

        /// <summary>The other unit, sensor, group or formation position the order is about.</summary>
        public string SecondId { get; set; }

        public string GroupId { get; set; }

        public string Tag { get; set; }

        public Position Position { get; set; }

        public double RadiusM { get; set; }

        public UnitSpeedType UnitSpeedType { get; set; }

        public HeightDepthPoints HeightDepthPoints { get; set; }

        public SensorType SensorType { get; set; }

        public SpecialOrders SpecialOrders { get; set; }

        public WeaponLoadType WeaponLoadType { get; set; }

        public WeaponLoadModifier WeaponLoadModifier { get; set; }

        public Formation Formation { get; set; }

        public bool IsParameter { get; set; }

        public double ValueParameter { get; set; }

        public string StringParameter { get; set; }

        public List<string> ParameterList { get; set; } = new List<string>();

        /// <summary>Further orders carried out with this one.</summary>
        public List<BaseOrder> Orders { get; set; } = new List<BaseOrder>();

        public bool IsComputerGenerated { get; set; }

        public bool IsMarkedForDeletion { get; set; }

        public bool RemoveAllExistingWaypoints { get; set; }

        #endregion

        public BaseOrder Clone()
        {
            var clone = (BaseOrder)MemberwiseClone();
            clone.ParameterList = new List<string>(ParameterList);
            clone.Orders = new List<BaseOrder>(Orders);
            return clone;
        }

        public BaseOrderInfo GetBaseOrderInfo()
        {
            return new BaseOrderInfo { OrderType = OrderType };
        }
    }
}
