using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// An aircraft or helicopter: it takes off from a carrier or base, and lands there again to
    /// refuel and rearm.
    /// </summary>
    public class AircraftUnit : BaseUnit
    {
        /// <summary>How close to its carrier an aircraft must be to land on it.</summary>
        public const double LandingDistanceM = 1000;

        /// <summary>How close to a tanker an aircraft must be to refuel from it.</summary>
        public const double RefuelingDistanceM = 2000;

        /// <summary>Seconds an aircraft needs after landing to refuel and rearm.</summary>
        public const double TurnaroundSec = 600;

        public string Tag { get; set; }

        /// <summary>
        /// Lands on the carrier or base the aircraft took off from, when close enough and there
        /// is room; the aircraft then refuels and rearms in the hangar.
        /// </summary>
        public bool LandOnBase()
        {
            BaseUnit carrier = LaunchedFromUnit;
            if (carrier == null || carrier.IsMarkedForDeletion || carrier.Position == null || Position == null)
            {
                return false;
            }

            if (MapHelper.CalculateDistanceM(Position.Coordinate, carrier.Position.Coordinate) > LandingDistanceM)
            {
                return false;
            }

            if (carrier.AircraftHangar == null || carrier.AircraftHangar.ReadyInSec > 60 ||
                carrier.AircraftHangar.Aircraft.Count >= carrier.UnitClass.MaxCarriedUnitsTotal)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitFailedToLand, Id, carrier.Id));
                return false;
            }

            if (Group != null)
            {
                Group.RemoveUnit(this);
            }

            Position = null;
            CarriedByUnit = carrier;
            carrier.AircraftHangar.Aircraft.Add(this);

            MovementOrder = new MovementOrder();
            Orders.Clear();
            IsOrderedToReturnToBase = false;
            TargetDetectedUnit = null;
            MissionType = MissionType.None;
            MissionTargetType = MissionTargetType.Undefined;
            UserDefinedElevation = null;
            DesiredHeightOverSeaLevelM = null;
            DesiredBearingDeg = null;
            SetActualSpeed(0);
            FuelDistanceCoveredSinceRefuelM = 0;
            BingoFuelPercent = 0;
            ReadyInSec = TurnaroundSec;

            // Rearm from the carrier's stores with the current load.
            if (!string.IsNullOrEmpty(CurrentWeaponLoadName))
            {
                SetWeaponLoad(CurrentWeaponLoadName);
            }

            SetDirty(DirtyStatus.Complete);
            carrier.SetDirty(DirtyStatus.IsDirty);
            OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitLanded, Id, carrier.Id));
            return true;
        }

        /// <summary>
        /// Refuels from a tanker of the same player: at once when close enough, otherwise by
        /// flying to it first. False when the tanker cannot refuel it.
        /// </summary>
        public bool RefuelInAir(AircraftUnit tanker)
        {
            if (tanker == null || tanker == this || tanker.IsMarkedForDeletion || tanker.Position == null || Position == null ||
                tanker.OwnerPlayer != OwnerPlayer || !tanker.SupportsRole(Role.AerialRefueling))
            {
                return false;
            }

            if (MapHelper.CalculateDistanceM(Position.Coordinate, tanker.Position.Coordinate) <= RefuelingDistanceM)
            {
                FuelDistanceCoveredSinceRefuelM = 0;
                BingoFuelPercent = CalculateBingoFuelPercent();
                SetDirty(DirtyStatus.UpdateStatus);
                return true;
            }

            if (!MovementOrder.GetWaypoints().Any(w => w.TargetBaseUnit == tanker))
            {
                var waypoint = new Waypoint(tanker) { DesiredDistanceToTargetM = RefuelingDistanceM, IsNotRecurring = true };
                waypoint.Orders.Add(new BaseOrder(OwnerPlayer, OrderType.RefuelInAir) { SecondId = tanker.Id, IsComputerGenerated = true });
                if (MovementOrder is MovementFormationOrder)
                {
                    MovementOrder = new MovementOrder();
                }
                MovementOrder.AddWaypointToTop(waypoint);
            }
            return true;
        }
    }
}
