using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// The decisions a player's units leave to the player: group attacks, search patterns,
    /// and for a computer player what its units do when they run out of orders.
    /// </summary>
    public class AIHandler
    {
        /// <summary>Distance between the legs of a search pattern.</summary>
        public const double SearchLegSpacingM = 4000;

        public AIHandler(Player player)
        {
            Player = player;
        }

        public Player Player { get; set; }

        /// <summary>How many of its own missiles a player sends at most at one detected unit.</summary>
        public int GetMaxTargettingMissiles(DetectedUnit detectedUnit)
        {
            if (detectedUnit.RefersToUnit != null && detectedUnit.RefersToUnit.UnitClass.IsMissileOrTorpedo)
            {
                return 2;
            }
            return detectedUnit.DomainType == DomainType.Air ? 2 : 4;
        }

        /// <summary>
        /// A route that sweeps a square around the centre, legs SearchLegSpacingM apart, with a
        /// sonobuoy dropped at each of at most sonobuoyCount waypoints (active ones when isActive).
        /// </summary>
        public MovementOrder CreateSearchOrdersAircraft(Coordinate center, double radiusM, int sonobuoyCount, bool dropSonobuoys, bool isActive)
        {
            var order = new MovementOrder();
            order.IsComputerGenerated = true;
            int legs = Math.Max(1, (int)Math.Ceiling(2 * radiusM / SearchLegSpacingM));
            Coordinate corner = MapHelper.CalculateNewPosition2(MapHelper.CalculateNewPosition2(center, 270, radiusM), 180, radiusM);
            int dropped = 0;
            for (int leg = 0; leg <= legs; leg++)
            {
                Coordinate legStart = MapHelper.CalculateNewPosition2(corner, 90, Math.Min(leg * SearchLegSpacingM, 2 * radiusM));
                Coordinate legEnd = MapHelper.CalculateNewPosition2(legStart, 0, 2 * radiusM);
                foreach (Coordinate coordinate in leg % 2 == 0 ? new[] { legStart, legEnd } : new[] { legEnd, legStart })
                {
                    var waypoint = new Waypoint(coordinate) { IsNotRecurring = true };
                    if (dropSonobuoys && dropped < sonobuoyCount)
                    {
                        waypoint.Orders.Add(new BaseOrder(Player, OrderType.SpecialWeapons)
                        {
                            SpecialOrders = SpecialOrders.DropSonobuoy,
                            IsParameter = isActive,
                            IsComputerGenerated = true
                        });
                        dropped++;
                    }
                    order.AddWaypoint(waypoint);
                }
            }
            return order;
        }

        public bool EngageDetectedGroup(BaseUnit unit, DetectedGroup detectedGroup, EngagementOrderType engagementOrderType,
                                        EngagementStrength engagementStrength, string weaponClassId, bool isGroupAttack)
        {
            var order = new EngagementOrder
            {
                TargetDetectedGroup = detectedGroup,
                EngagementOrderType = engagementOrderType,
                EngagementStrength = engagementStrength,
                WeaponClassId = weaponClassId,
                IsGroupAttack = isGroupAttack
            };
            return EngageDetectedGroup(unit, order);
        }

        /// <summary>
        /// Engages the group's member the unit can target best: the nearest of the most
        /// valuable ones.
        /// </summary>
        public bool EngageDetectedGroup(BaseUnit unit, EngagementOrder order)
        {
            if (order.TargetDetectedGroup == null || unit.Position == null)
            {
                return false;
            }
            DetectedUnit target = order.TargetDetectedGroup.DetectedUnits
                .Where(d => d.CanBeTargeted && d.Position != null && unit.CanTargetDetectedUnit(d, false))
                .OrderByDescending(d => d.ValueScore)
                .ThenBy(d => MapHelper.CalculateDistanceApproxM(unit.Position.Coordinate, d.Position.Coordinate))
                .FirstOrDefault();
            if (target == null)
            {
                return false;
            }
            var unitOrder = new EngagementOrder(target, order.EngagementOrderType)
            {
                EngagementStrength = order.EngagementStrength,
                WeaponClassId = order.WeaponClassId,
                IsGroupAttack = order.IsGroupAttack,
                IsComputerGenerated = order.IsComputerGenerated,
                UnitSpeedType = order.UnitSpeedType
            };
            return unit.ExecuteEngagementOrder(unitOrder);
        }

        /// <summary>A computer player's aircraft with nothing to do returns to base.</summary>
        public void UnitHasNoMovementOrders(BaseUnit unit)
        {
            if (Player.IsComputerPlayer && unit is AircraftUnit)
            {
                unit.ReturnToBase();
            }
        }

        /// <summary>A computer player's aircraft that cannot refuel in the air returns to base.</summary>
        public void RefuelInAirFailed(AircraftUnit aircraft, AircraftUnit tanker)
        {
            if (Player.IsComputerPlayer)
            {
                aircraft.ReturnToBase();
            }
        }
    }
}
