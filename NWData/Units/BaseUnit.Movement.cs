using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// Base class for all movable units.
    /// </summary>
    public partial class BaseUnit : BaseMovableObject
    {
        /// <summary>
        /// Get the distance to home
        /// </summary>
        /// <returns></returns>
        public double GetDistanceToHomeM()
        {
            double distance = 0;
            if (Position != null && LaunchedFromUnit != null)
            {
                if (!LaunchedFromUnit.IsMarkedForDeletion && LaunchedFromUnit.Position != null)
                {
                    distance = MapHelper.CalculateDistanceM(Position.Coordinate, LaunchedFromUnit.Position.Coordinate);
                }
            }

            return distance;
        }

        /// <summary>
        /// Verify if the unit has enough fuel to reach the bingo threshold, if this is not the case, return to base.
        /// </summary>
        protected void CheckForBingoFuel()
        {

            // only process non-deleted units
            if (IsMarkedForDeletion)
            {
                return;
            }

            // check units with a maximum range
            if (UnitClass.MaxRangeCruiseM > 0)
            {
                // reset the bingo tag back to the default
                BingoFuelPercent = CalculateBingoFuelPercent();

                // out of fuel?
                if (FuelDistanceCoveredSinceRefuelM >= MaxRangeCruiseM)
                {
                    // remove this unit, no reinforcements are available anymore
                    IsMarkedForDeletion = true;
                    HitPoints = 0;

                    // check the unit type for aircraft
                    if (UnitClass.UnitType == UnitType.Aircraft || UnitClass.UnitType == UnitType.Helicopter)
                    {
                        // squawk that a unit went MIA, it is too far from base
                        OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitHasRunOutOfFuel, this.Id));
                    }
                    else
                    {
                        // check the unit type for watercraft
                        if (UnitClass.UnitType == UnitType.Ship || UnitClass.UnitType == UnitType.Submarine || UnitClass.UnitType == UnitType.Amphib)
                        {
                            // create a one-on-one damage report for the player (enemy will not be reported)
                            CreateBattleDamageReportOutOfFuel();
                        }
                    }
                }
                else
                {
                    // is the unit running out of fuel?
                    if (IsOrderedToReturnToBase == false && BingoFuelPercent >= 100)
                    {
                        // Support role and driving role get refueled by other planes if possible
                        AircraftUnit tankerUnit = this as AircraftUnit;
                        
                        if (tankerUnit != null && Position != null && UnitClass != null && UnitClass.CanRefuelInAir && !IsPrimaryWeaponsOutOfAmmo())
                        {
                            List<BaseUnit> refuelingUnitInRange = OwnerPlayer.FindAllAvailableUnitRole(Position.Coordinate, new List<Role> {Role.AerialRefueling}, string.Empty, false, true);

                            if (refuelingUnitInRange.Any())
                            {
                                foreach (BaseUnit unit in refuelingUnitInRange.OfType<BaseUnit>())
                                {
                                    //skip the unit in question...it cannot refuel itself
                                    if (unit.Id != this.Id)
                                    {
                                        AircraftUnit refuelUnit = unit as AircraftUnit;
                                        if (refuelUnit != null)
                                        {
                                            if (tankerUnit.RefuelInAir(refuelUnit))
                                            {
                                                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UnitReceivingAirRefuelingListing, this.Id, refuelUnit.Id));
                                                return;
                                            }
                                            else
                                            {
                                                OwnerPlayer.AIHandler.RefuelInAirFailed(tankerUnit, refuelUnit);
                                                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitFailedToRefuel, this.Id, refuelUnit.Id));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (LaunchedFromUnit != null)
                        {
                            OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UnitReceivingAirRefuelingListing, this.Id, LaunchedFromUnit.Id));
                        }
                        ReturnToBase();
                    }
                }
            }
        }

        /// <summary>
        /// Set the unit home base to a new carrier
        /// </summary>
        /// <param name="newCarrierUnitId"></param>
        public void SetHomeToNewCarrier(string newCarrierUnitId)
        {
            BaseUnit newCarrier = GetUnitById(OwnerPlayer, newCarrierUnitId);

            // check for a valid unit and position
            if (newCarrier == null || newCarrier.Position == null || newCarrier.IsMarkedForDeletion)
            {
                return;
            }

            if (newCarrier.AircraftHangar == null || newCarrier.AircraftHangar.ReadyInSec > 60)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UniteCarrierIsNotACarrier, this.Id, newCarrierUnitId));
                GameManager.Instance.Log.LogError("SetHomeToNearestCarrier: desired unit is not a carrier or aircraft facilities are damaged");
                return;
            }

            if ((int)newCarrier.UnitClass.CarriedRunwayStyle < (int)UnitClass.RequiredRunwayStyle)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitNewCarrierHasWrongRunway, this.Id, newCarrierUnitId));
                GameManager.Instance.Log.LogError("SetHomeToNearestCarrier: desired carrier unit has the wrong runway type.");
                return;
            }

            if (!HasEnoughFuelToReachTarget(newCarrier.Position.Coordinate, false))
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitNewCarrierIsLowOnFuel, this.Id, newCarrierUnitId));
                GameManager.Instance.Log.LogError("SetHomeToNearestCarrier: unit does not have enough fuel to reach designated carrier.");
                return;
            }

            //Make sure there's enough room on the carrier
            if (newCarrier.AircraftHangar.Aircraft.Count >= newCarrier.UnitClass.MaxCarriedUnitsTotal)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitNewCarrierIsFull, this.Id, newCarrierUnitId));
                GameManager.Instance.Log.LogError("SetHomeToNearestCarrier: carrier is full.");
                return;
            }

            // force a check for the next update
            _hasCheckedForNearestCarrier = false;

            // update the home base
            LaunchedFromUnit = newCarrier;
            SetDirty(DirtyStatus.UpdateStatus);
            OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UnitHomeBaseSetTo, this.Id, LaunchedFromUnit.Id));

            // fly home, the unit is still alive after all
            if (IsOrderedToReturnToBase)
            {
                IsOrderedToReturnToBase = false;
                ReturnToBase();
            }
        }

        /// <summary>
        /// Set the unit takeoff base to the nearest carrier.
        /// </summary>
        public void SetHomeToNewCarrier()
        {
            // check if we do not have to retry this again
            if (_hasCheckedForNearestCarrier)
            {
                return;
            }

            // set the tag back to the base value
            _hasCheckedForNearestCarrier = true;

            // get all units operated from a carrier within range.
            if (IsMarkedForDeletion || Position == null || UnitClass.IsMissileOrTorpedo)
            {
                return;
            }

            // most interested in getting home
            Role searchFor = Role.CarrierBattleGroup;

            // support touch and go praxis units
            if (SupportsRole(Role.TouchAndGo))
            {
                searchFor = Role.HomeCarrier;
            }

            // calculate the fuel distance remaining
            double distanceRemaining = MaxRangeCruiseM - FuelDistanceCoveredSinceRefuelM;

            // factor in some extra space, start searching all carriers within a 1.5 times distance remaining
            IList<BaseUnit> units = OwnerPlayer.GetUnitsInAreaByRole(searchFor, Position.Coordinate, distanceRemaining * 1.5);

            IEnumerable<BaseUnit> result = units.Where(u => ((IsJetAircraftUnit && u.UnitClass.IsJetAircraft) || !IsJetAircraftUnit && !u.UnitClass.IsJetAircraft)
                                && u.SupportsRole(searchFor) && ((u.UnitClass.HasAirGroundRoleAircraftSlots && (GeneralRoles.IsAirGround(UnitClass.UnitRoles)))
                                ||  (u.UnitClass.HasAirAirRoleAircraftSlots && GeneralRoles.IsAirAir(UnitClass.UnitRoles))) && (int)u.UnitClass.CarriedRunwayStyle >= (int)UnitClass.RequiredRunwayStyle
                                && HasEnoughFuelToReachTarget(u.Position.Coordinate, false) && u.AircraftHangar.Aircraft.Count < u.UnitClass.MaxCarriedUnitsTotal && u.IsSubmerged == false);

            // no carriers found? then punch out and hold until rescued.
            if (result.Count() == 0)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitLacksCarrier, this.Id));
                return;
            }

            // reset the tag to issue looking for a new carrier next update
            _hasCheckedForNearestCarrier = false;

            // set the home base
            LaunchedFromUnit = result.FirstOrDefault();

            SetDirty(DirtyStatus.UpdateStatus);
            OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.UnitHomeBaseSetTo, this.Id, LaunchedFromUnit.Id));

            // head home
            if (IsOrderedToReturnToBase)
            {
                IsOrderedToReturnToBase = false;
                ReturnToBase();
            }
        }

        /// <summary>
        /// Orders the unit to return to it's base of operation
        /// </summary>
        public virtual bool ReturnToBase()
        {
            // does nothing if we're already on our way home
            if (IsOrderedToReturnToBase || Position == null)
            {
                return false;
            }

            // reset the mission type and target
            MissionType = MissionType.MoveBase;
            MissionTargetType = MissionTargetType.Undefined;
            TargetDetectedUnit = null;

            // check if we still have a valid home base, if not change it
            if (LaunchedFromUnit == null || LaunchedFromUnit.IsMarkedForDeletion)
            {
                SetHomeToNewCarrier();

                // still no carrier found?
                if (LaunchedFromUnit == null || LaunchedFromUnit.IsMarkedForDeletion)
                {
                    return false;
                }
            }

            SetDirty(DirtyStatus.UpdateStatus);

            IsOrderedToReturnToBase = true;

            // create a new movement order
            MovementOrder = new MovementOrder();

            // create the movement order
            Waypoint wp = new Waypoint(LaunchedFromUnit);

            // boost speed to maximum sustained speed
            ActualSpeedKph = GetSpeedInKphFromSpeedType(UnitSpeedType.Max);
            SetActualSpeed(ActualSpeedKph);

            // check the range, we should still be within landing range
            double distance = MapHelper.CalculateDistanceM(Position.Coordinate, LaunchedFromUnit.Position.Coordinate);

            if (distance < wp.DesiredDistanceToTargetM)
            {
                // watercraft will only turn around
                AircraftUnit aircraftUnit = this as AircraftUnit;
                if (aircraftUnit != null)
                {
                    // all done, we are landing now!
                    if (aircraftUnit.LandOnBase())
                    {
                        return true;
                    }
                }
            }

            UserDefinedSpeed = UnitSpeedType.Max;

            // finally, exec the new orders
            wp.Orders.Add(new BaseOrder() { OrderType = OrderType.ExecuteMissionOrder });
            MovementOrder.AddWaypoint(wp);
            ReCalculateEta();

            // if group movement, return all other units too
            if (IsInGroupWithOthers())
            {
                // if main unit, the others follow me
                if (IsGroupMainUnit())
                {
                    if(this.Group!=null)
                    {
                        try
                        {
                            // tell the other units to return too (only if they have max range)
                            for (int displayedUnitIndex = 0; displayedUnitIndex < this.Group.Units.Count; displayedUnitIndex++)
                            {
                                BaseUnit unit = this.Group.Units[displayedUnitIndex];

                                // make sure the order is sent to all aircraft units
                                if (unit.MaxRangeCruiseM > 0)
                                {
                                    // skip self, we do not have to tell myself to get home
                                    if (unit.Id != this.Id)
                                    {
                                        unit.ReturnToBase();
                                    }
                                }
                                else
                                {
                                    // kick out the rest, they are on their own
                                    this.Group.RemoveUnit(unit);
                                    displayedUnitIndex--;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GameManager.Instance.Log.LogError(string.Format("ReturnToBase: Return all units to base failed. {0}", ex.Message));
                        }
                    }
                }
                else
                {
                    if (this.Group.MainUnit.IsOrderedToReturnToBase == false)
                    {
                        this.Group.RemoveUnit(this);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Update the internal eta timers for needed calculations next update.
        /// </summary>
        /// <param name="elapsedGameTimeSec">
        /// Time since last game update.
        /// </param>
        public void UpdateEta(double elapsedGameTimeSec)
        {
            // calculate the time needed before the first waypoint is reached.
            if (EtaAllWaypoints.TotalSeconds > elapsedGameTimeSec)
            {
                EtaAllWaypoints = EtaAllWaypoints.Subtract(TimeSpan.FromSeconds(elapsedGameTimeSec));
            }
            else
            {
                EtaAllWaypoints = TimeSpan.FromSeconds(0);
            }

            if (EtaCurrentWaypoint.TotalSeconds > elapsedGameTimeSec)
            {
                EtaCurrentWaypoint = EtaCurrentWaypoint.Subtract(TimeSpan.FromSeconds(elapsedGameTimeSec));
            }
            else
            {
                EtaCurrentWaypoint = TimeSpan.FromSeconds(0);
            }
        }

        /// <summary>
        /// Move the unit to a new position given the time delta in seconds.
        /// </summary>
        /// <param name="deltaGameTimeSec"> time to move in the new position</param>
        public virtual void MoveToNewPosition3D(double deltaGameTimeSec)
        {
            if (deltaGameTimeSec <= 0)
            {
                return;
            }

            // do not allow fixed objects to move
            if (UnitClass == null || UnitClass.IsFixed)
            {
                return;
            }

            // only process free units
            if (CarriedByUnit != null || IsMarkedForDeletion)
            {
                return;
            }

            // stop the unit if the terrain ahead is impassable
            if (DomainType == DomainType.Surface || DomainType == DomainType.Subsurface)
            {
                if (UserDefinedSpeed != UnitSpeedType.Stopped && TerrainHeight10SecForwardM > 0)
                {
                    UserDefinedSpeed = UnitSpeedType.Stopped;
                    ActualSpeedKph = 0;
                    GameManager.Instance.Log.LogWarning(string.Format("MoveToNewPosition3D: Unit {0} STOPPED for impassible terrain: {1}m height", this, TerrainHeight10SecForwardM));

                    // stop the unit if the terrain is impassible
                    OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.PlayerPlatformDamagedAndUnableToMove, this.Id));
                }
            }

            // follow the main unit
            if (MovementOrder != null && MovementOrder is MovementFormationOrder && Group != null && !IsGroupMainUnit() && IsAtFormationPositionFlag)
            {
                return;
            }

            // update all eta's
            UpdateEta(deltaGameTimeSec);

            // check if the engines are broken down or unit limping
            ResolveUnitAndGroupSpeed();

            // ramp the speed up or down if needed (this will also drains the bingo fuel and send status)
            UpdateActualSpeed(deltaGameTimeSec);

            // climb or dive towards the desired elevation
            double elevationChangeM = UpdateElevation(deltaGameTimeSec, ActualSpeedKph);

            // speed in meters/sec
            double speedMetersPerSec = ActualSpeedKph * 0.277777778;

            // calculate the distance to move for this instance
            double disToMove = speedMetersPerSec * deltaGameTimeSec;

            // used for bingo fuel, is the actual distance to cover needed
            double fuelDisToMove = disToMove;

            // check if we move more than we have fuel left, allows the unit to move into the negative fuel range
            if (fuelDisToMove > FuelDistanceRemainingM)
            {
                fuelDisToMove = FuelDistanceRemainingM;

                // never try to move a negative number
                if (fuelDisToMove < 0)
                {
                    fuelDisToMove = 0;
                }
            }

            // check for fuel bingo, homeward bound units have configured home unit and should be set to stop (bingo)
            if (IsOrderedToReturnToBase == false)
            {
                if (UnitClass.UnitType == UnitType.Aircraft || UnitClass.UnitType == UnitType.Helicopter)
                {
                    if (LaunchedFromUnit != null && !LaunchedFromUnit.IsMarkedForDeletion)
                    {
                        double fuelDistanceRemains = GetFuelDistanceCovered(fuelDisToMove, deltaGameTimeSec);
                        if (fuelDistanceRemains > MaxRangeCruiseM)
                        {
                            fuelDisToMove = MaxRangeCruiseM - FuelDistanceCoveredSinceRefuelM;

                            // coming to a full stop is rather expensive in fuel
                            if (ActualSpeedKph >= 10)
                            {
                                fuelDisToMove /= GetFuelEnduranceModifier();
                            }

                            // never try to move a negative number
                            if (fuelDisToMove < 0)
                            {
                                fuelDisToMove = 0;
                            }
                        }
                    }
                }
            }

            // do we have a current location? issue orders and move on...
            Waypoint wp = GetActiveWaypoint();
            if (wp != null && wp.Position != null)
            {
                if (ActualSpeedKph > 0)
                {
                    SetDirty(DirtyStatus.Movement);
                }

                // get the distance from current position to the destination
                MostRecentDistanceToTargetM = MapHelper.CalculateDistanceM(Position.Coordinate, wp.Position.Coordinate);

                // check for double
                if (double.IsNaN(MostRecentDistanceToTargetM))
                {
                    MostRecentDistanceToTargetM = 0;
                }

                // are we on target?
                if (MostRecentDistanceToTargetM > wp.DesiredDistanceToTargetM)
                {
                    DesiredBearingDeg = MapHelper.CalculateBearingDegrees(Position.Coordinate, wp.Position.Coordinate);

                    // also accommodate for a constrained turn radius (does not apply to aircraft in VTOL mode).
                    if (DesiredBearingDeg != ActualBearingDeg)
                    {
                        double courseDelta = Math.Abs((double)DesiredBearingDeg - (double)ActualBearingDeg);
                        if (courseDelta > 180)
                        {
                            courseDelta = 360 - courseDelta;
                        }
                        double maxTurnDegSec = GetTurnRangeDegrSec();
                        if (courseDelta > (maxTurnDegSec * deltaGameTimeSec))
                        {
                            // compute the minimum radius needed to make it to the next position
                            double secOneIsTurn = 360 / maxTurnDegSec;

                            // half way is good enough to turn around or reorient
                            double halfDisatnce = MostRecentDistanceToTargetM / 2;

                            double actualTurnRadiusM = speedMetersPerSec * secOneIsTurn / (2 * Math.PI);
                            // compute if the circumference is bigger than what is left: if so - we need to slow down
                            if (actualTurnRadiusM * 2 > MostRecentDistanceToTargetM)
                            {
                                // compute another time and set to the actual speed needed
                                double slowerSpeedMetersPerSec = ((2 * Math.PI * halfDisatnce) / secOneIsTurn);

                                // check if we did not already achieve that speed in a prior call
                                if (speedMetersPerSec > slowerSpeedMetersPerSec)
                                {
                                    // compute the actual speed to use
                                    speedMetersPerSec = slowerSpeedMetersPerSec;

                                    // set the actual speed
                                    SetActualSpeed(speedMetersPerSec * 3.6);

                                    // modify the distance as well
                                    disToMove = speedMetersPerSec * deltaGameTimeSec;

                                    // lower the fuel distance as well, if less
                                    if (disToMove < fuelDisToMove)
                                    {
                                        fuelDisToMove = disToMove;
                                    }
                                }
                            }
                        }
                    }

                    // updater the bearing for display
                    UpdateActualBearing(deltaGameTimeSec);

                    // don't use up meters we don't have, cap the distance to move to remain law abiding
                    if (fuelDisToMove > MostRecentDistanceToTargetM)
                    {
                        fuelDisToMove = MostRecentDistanceToTargetM;
                    }

                    double advanceM = fuelDisToMove;

                    // meed to account for airplane height!
                    if (Math.Abs(elevationChangeM - 0) > double.Epsilon)
                    {
                        // compute the proper advance along the actual bearing if the target is lower or higher than this position.
                        if (Math.Abs(fuelDisToMove) > Math.Abs(elevationChangeM))
                        {
                            // opposite is more than the hypotenuse? then calculate the opposite side of the triangle => bearing
                            advanceM = Math.Sqrt(Math.Pow(fuelDisToMove, 2) - Math.Pow(elevationChangeM, 2));
                        }
                        else
                        {
                            // the whole distance is spent climbing or diving, no horizontal advance
                            advanceM = 0;
                        }
                    }

                    // check for a Not a Number, recover if so
                    if (double.IsNaN(advanceM))
                    {
                        advanceM = 0;
                    }

                    // update the position
                    Coordinate newPosition = MapHelper.CalculateNewPosition2(Position.Coordinate, (double)ActualBearingDeg, advanceM);
                    Position.SetNewCoordinate(newPosition.LatitudeDeg, newPosition.LongitudeDeg);

                    // calculate the new distance to the target point
                    MostRecentDistanceToTargetM = MapHelper.CalculateDistance3DM(Position, wp.Position);

                    // check for double
                    if (double.IsNaN(MostRecentDistanceToTargetM))
                    {
                        MostRecentDistanceToTargetM = 0;
                    }
                }
                else
                {
                    // turn stopped, no use of fuel.
                    fuelDisToMove = 0;
                }

                // update the eta for current waypoint.
                if (ActualSpeedKph > 0)
                {
                    EtaCurrentWaypoint = TimeSpan.FromSeconds(MostRecentDistanceToTargetM / (ActualSpeedKph * 0.277777778)); // distance / (speed = m/s)
                }
                else
                {
                    EtaCurrentWaypoint = TimeSpan.Zero;
                }

                // check if the waypoint has been reached. if so, move on
                if (MostRecentDistanceToTargetM <= wp.DesiredDistanceToTargetM)
                {
                    MostRecentDistanceToTargetM = 0;

                    // move on to the next waypoint
                    MovementOrder.ActivateNextWaypoint();


                    // check if we need to land as well, check the target ref.
                    if (wp.TargetBaseUnit != null && IsOrderedToReturnToBase && LaunchedFromUnit != null && LaunchedFromUnit.Id == wp.TargetBaseUnit.Id)
                    {
                        // can only aircraft end up here
                        AircraftUnit aircraftUnit = this as AircraftUnit;
                        if (aircraftUnit != null)
                        {
                            // check if the aircraft is landed, if so we're all done
                            if (aircraftUnit.LandOnBase())
                            {
                                return;
                            }
                        }
                    }

                    // do we have new orders to transfer?
                    if (wp.HasOrdersBeenExecuted == false)
                    {
                        // transfer the order, make sure to update the list right next
                        foreach (BaseOrder thisOrder in wp.Orders)
                        {
                            Orders.Enqueue(thisOrder);
                        }

                        // mark them as executed
                        wp.HasOrdersBeenExecuted = true;

                        // execute the orders
                        ExecuteOrders();
                    }

                    // send the status update
                    SetDirty(DirtyStatus.UpdateStatus);

                    // destroyed missiles have a delete flag
                    if (MovementOrder == null || MovementOrder.HasMoreWaypoints == false)
                    {
                        // if the unit is a missile, should impact on the ground when its time comes.
                        if (UnitClass.IsMissileOrTorpedo && this is MissileUnit)
                        {
                            MissileUnit unit = this as MissileUnit;
                            if (unit != null)
                            {
                                unit.Impact();
                            }
                        }
                        else
                        {
                            //Attack detected unit at the waypoint
                            if (TargetDetectedUnit != null && TargetDetectedUnit.FriendOrFoeClassification == FriendOrFoe.Foe)
                            {
                                var order = EngagementOrderType.Target;

                                if (DomainType!=DomainType.Air)
                                {
                                    order = EngagementOrderType.EngageNoClosing;
                                }

                                EngageDetectedUnit(TargetDetectedUnit, order, string.Empty, IsGroupMainUnit(), true);
                            }

                            // should we move in order formation
                            if (IsOrderedToReturnToBase == false)
                            {
                                if (IsInGroupWithOthers() && !IsGroupMainUnit())
                                {
                                    SetUnitFormationOrder();
                                }

                                // make new orders, this is the default for all units when no queued orders exist
                                if (OwnerPlayer != null && HasQueuedMovementOrders() == false && IsOrderedToReturnToBase == false && Position != null && UnitClass.IsMissileOrTorpedo == false && (MovementOrder is MovementFormationOrder) == false)
                                {
                                    // when there is an AI, and no queud moves left, get new orders
                                    if (OwnerPlayer.AIHandler != null)
                                    {
                                        OwnerPlayer.AIHandler.UnitHasNoMovementOrders(this);
                                    }

                                    UserDefinedSpeed = UnitSpeedType.Cruise;
                                    OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.PlayerPlatformHasNoOrders, this.Id));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // is something already waiting for deletion?
                if (IsMarkedForDeletion)
                {
                    return;
                }

                if (MovementOrder != null)
                {
                    // move on to the next waypoint
                    MovementOrder.ActivateNextWaypoint();
                }

                // If a missile, do target detection
                if (UnitClass.IsMissileOrTorpedo)
                {
                    // check for sensors
                    if (Sensors.Any())
                    {
                        MissileUnit dynMissileUnit = this as MissileUnit;
                        if (dynMissileUnit != null)
                        {
                            dynMissileUnit.SearchForTarget();
                            if (dynMissileUnit.TargetPosition == null && dynMissileUnit.TargetDetectedUnit == null)
                            {
                                IsMarkedForDeletion = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // no sensors, the missile cannot find a target
                        IsMarkedForDeletion = true;
                    }
                }

                // don't go into negative heights
                if (GetMaxHeightOverSeaLevelM() > 0 && DomainType == DomainType.Air)
                {
                    if (DesiredHeightOverSeaLevelM < 100)
                    {
                        DesiredHeightOverSeaLevelM = 100;
                    }
                }

                // no more waypoint in movement order
                MostRecentDistanceToTargetM = 0;

                if (fuelDisToMove > 0 || elevationChangeM > 0)
                {
                    SetDirty(DirtyStatus.Movement);
                }

                // move forward like normal (force aircraft to stay up)
                if (Position != null)
                {
                    Coordinate newPosition = MapHelper.CalculateNewPosition2(Position.Coordinate, (double)ActualBearingDeg, fuelDisToMove);
                    Position.SetNewCoordinate(newPosition.LatitudeDeg, newPosition.LongitudeDeg);
                }

                // reset timing elements.
                EtaAllWaypoints = TimeSpan.Zero;
                EtaCurrentWaypoint = TimeSpan.Zero;
            }

            // update the fuel, check if the move stopped halfway before computing
            if (IsMarkedForDeletion)
            {
                return;
            }

            // compute the distance that was not covered in this move
            double unusedDisToMove = disToMove - fuelDisToMove;

            // the part of the time that is left for another move
            double remainingTimeSec = disToMove > 0 ? deltaGameTimeSec * (unusedDisToMove / disToMove) : 0;

            UpdateFuelDistanceCovered(fuelDisToMove, deltaGameTimeSec - remainingTimeSec);

            // are we moving a group of units at once? Make it all move together
            UpdateGroupMovement(fuelDisToMove, deltaGameTimeSec - remainingTimeSec);

            // sanity check!
            if (fuelDisToMove <= 0 && ActualSpeedKph > 0)
            {
                GameManager.Instance.Log.LogWarning(string.Format("BaseUnit::MoveToNewPosition3D -> distance to move is <= 0, but actual speed is > 0! Unit:{0} Distance:{1}M, Speed:{2}KPH", Name, fuelDisToMove, ActualSpeedKph));
            }

            // retry the move if we move units left.
            if (_isRecursiveMovementFlag == false && IsMarkedForDeletion == false && remainingTimeSec > 0)
            {
                _isRecursiveMovementFlag = true;
                MoveToNewPosition3D(remainingTimeSec);
            }

            _isRecursiveMovementFlag = false;
        }

        /// <summary>
        /// Update the group mates.
        /// </summary>
        /// <param name="distanceMovedM"></param>
        /// <param name="deltaGameTimeSec"></param>
        private void UpdateGroupMovement(double distanceMovedM, double deltaGameTimeSec)
        {
            // if so, make the other units conform to it.
            if (Group != null && IsGroupMainUnit() && IsInGroupWithOthers())
            {
                List<BaseUnit> unitList = Group.Units.Where(unit => unit.Id != Id).ToList();

                // move with the lead unit
                foreach (BaseUnit unit in unitList)
                {
                    unit.MoveToNewPosition3DWithFormation(this, distanceMovedM, deltaGameTimeSec);
                }
            }
        }

        /// <summary>
        /// Update the movement with calculation from orignal unit.
        /// </summary>
        /// <param name="mainUnit"></param>
        /// <param name="distanceMovedM"></param>
        /// <param name="deltaGameTimeSec"></param>
        public void MoveToNewPosition3DWithFormation(BaseUnit mainUnit, double distanceMovedM, double deltaGameTimeSec)
        {
            if (CarriedByUnit != null || IsMarkedForDeletion)
            {
                return;
            }

            // check for a formation order
            if ((MovementOrder is MovementFormationOrder) == false || IsAtFormationPositionFlag == false || !IsInGroupWithOthers() || IsGroupMainUnit())
            {
                return;
            }

            // check if we have a position offset.
            MovementFormationOrder posOrder = MovementOrder as MovementFormationOrder;
            PositionOffset grpOffset = posOrder.PositionOffset;

            if (grpOffset != null)
            {
                // calculate the absolute position on basis of the offset and the main unit
                Position absPosition = MapHelper.CalculatePositionFromOffset2(mainUnit.Position, grpOffset);

                // update the local position
                Position.SetNewCoordinate(absPosition.Coordinate.LatitudeDeg, absPosition.Coordinate.LongitudeDeg);

                if (MaxRangeCruiseM > 0)
                {
                    // update the fuel value as well
                    UpdateFuelDistanceCovered(distanceMovedM, deltaGameTimeSec);
                }

                // conform height and bearing
                ActualHeightOverSeaLevelM = mainUnit.ActualHeightOverSeaLevelM;
                DesiredHeightOverSeaLevelM = mainUnit.DesiredHeightOverSeaLevelM;

                UserDefinedElevation = mainUnit.UserDefinedElevation;
                UserDefinedSpeed = mainUnit.UserDefinedSpeed;

                ActualBearingDeg = mainUnit.ActualBearingDeg;
                DesiredBearingDeg = mainUnit.DesiredBearingDeg;

                // save the actual speed (especially for simulatoneous turns).
                SetActualSpeed(mainUnit.ActualSpeedKph);
                DesiredSpeedKph = mainUnit.DesiredSpeedKph;

                // clear the eta for this unit for get active waypoint fix.
                UpdateEta(deltaGameTimeSec);

                SetDirty(DirtyStatus.Movement);
            }
        }

        /// <summary>
        /// Move to a newly calculated coordinate
        /// </summary>
        /// <param name="deltaGameTimeSec"></param>
        public virtual void MoveToNewCoordinate(double deltaGameTimeSec)
        {
            // make sure we have something to move on
            if (deltaGameTimeSec <= 0)
            {
                return;
            }

            // only process free units
            if ((CarriedByUnit != null) || IsMarkedForDeletion)
            {
                return;
            }

            MoveToNewPosition3D(deltaGameTimeSec);
        }

        /// <summary>
        /// checks if the unit has queued movement orders, stationary comes first
        /// </summary>
        /// <returns></returns>
        public virtual bool HasQueuedMovementOrders()
        {
            // any movement order queued?
            foreach (BaseOrder order in Orders)
            {
                if (order is MovementFormationOrder || order is MovementOrder)
                {
                    return true;
                }

                if (order is EngagementOrder)
                {
                    // a unit engaging without closing in is not moving, so has no movement
                    EngagementOrder engageOrder = order as EngagementOrder;
                    if (engageOrder != null && engageOrder.EngagementOrderType != EngagementOrderType.EngageNoClosing)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// checks if the unit is already engaging the detected unit
        /// </summary>
        /// <param name="detectedUnit"></param>
        /// <returns></returns>
        public virtual bool HasAnyEngagementOrders(DetectedUnit detectedUnit)
        {
            try
            {

                // can happen when seen emitter signal is wiped out
                if (detectedUnit == null || detectedUnit.IsMarkedForDeletion)
                {
                    return false;
                }

                // already an engage order?
                IEnumerable<BaseOrder> result = Orders.Where(o => o is EngagementOrder && (o as EngagementOrder).TargetDetectedUnit.Id == detectedUnit.Id);
                if (result.Any())
                {
                    return true;
                }

                // check for attack orders
                if (MovementOrder != null)
                {
                    foreach (Waypoint wp in MovementOrder.GetWaypoints())
                    {
                        // skip waypoints without orders
                        if (wp.Orders != null)
                        {
                            // is the target present?
                            IEnumerable<BaseOrder> inner = wp.Orders.Where(o => o is EngagementOrder && (o as EngagementOrder).TargetDetectedUnit.Id == detectedUnit.Id);
                            if (inner.Any())
                            {
                                return true;
                            }

                            if (wp.Orders.Any(ord => (ord is EngagementOrder) && (ord as EngagementOrder).TargetDetectedUnit.Id == detectedUnit.Id))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
