#define LOG_ERROR

#region

using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

#endregion

namespace RALRENOR.NavalWar.NWData.Units
{
    public partial class BaseUnit : BaseMovableObject
    {
        #region Methods

        #region ExecuteEngagementOrder

        /// <summary>
        ///     Executes an engagement order. For movable units an engagement order will move the unit in an attempt to engage the
        ///     target, for stationary units it will attempt to fire.
        /// </summary>
        /// <param name="order">The engagement order to execute</param>
        /// <returns>true if the unit has accepted and will fulfil the order</returns>
        public virtual bool ExecuteEngagementOrder(EngagementOrder order)
        {
            if (Position == null)
                return false;
            if (CarriedByUnit != null)
                return false;

            if (TargetDetectedUnit != null && TargetDetectedUnit.IsMarkedForDeletion)
                TargetDetectedUnit = null;

            if (!OwnerPlayer.IsPlayerPermittedToOpenFire)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.RulesOfEngagementViolationAttempt,
                    Id));
                return true; // this prevents the automated behaviours of continuing to fire taking precedence
            }

            if (DomainType != DomainType.Subsurface)
            {
                if (MovementOrder == null || MovementOrder.CountWaypoints == 0)
                {
                    if (UserDefinedSpeed < UnitSpeedType.Full && order.UnitSpeedType == UnitSpeedType.Max)
                        UserDefinedSpeed = UnitSpeedType.Full;
                }
            }

            if (order.TargetDetectedGroup != null)
                return EngageDetectedGroup(order);

            if (order.TargetDetectedUnit != null)
            {
                if (order.TargetDetectedUnit.Position == null)
                    return true;

                if (order.TargetDetectedUnit.RefersToUnit == null || (((order.TargetDetectedUnit.RefersToUnit != null) &&
                                                                       order.TargetDetectedUnit.RefersToUnit
                                                                           .IsMarkedForDeletion)))
                {
                    return true;
                }

                if (order.EngagementOrderType == EngagementOrderType.Sail)
                {
                    // shipping and units on the ground can not sail/drive at an air target, so they intercept it instead

                    if (order.TargetDetectedUnit != null && order.TargetDetectedUnit.DomainType == DomainType.Air &&
                        DomainType != DomainType.Air)
                    {
                        order.EngagementOrderType = EngagementOrderType.Intercept;
                    }
                }

                if (order.EngagementOrderType == EngagementOrderType.Sail)
                {
                    // clear any engagement orders on the active waypoint
                    Waypoint checkWpt = GetActiveWaypoint();
                    if (checkWpt != null && checkWpt.HasEngagementOrder())
                    {
                        checkWpt.Orders.Clear();
                    }
                }

                if (order.TargetDetectedUnit.DomainType != DomainType.Air || DomainType == DomainType.Air)
                {
                    if (TargetDetectedUnit == null)
                        TargetDetectedUnit = order.TargetDetectedUnit;
                    else if (order.EngagementOrderType == EngagementOrderType.Sail)
                        TargetDetectedUnit = order.TargetDetectedUnit;
                }

                var statuses = new List<EngagementStatus>();
                bool primaryWeaponOnly = false;
                if (string.IsNullOrEmpty(order.WeaponClassId) && DomainType == DomainType.Air)
                {
                    // if we have no particular intruction to use a secondary weapon, i.e. we rely on our machine guns or aircraft autocannons, we should prefer the primary weapon over the secondary weapon on an attack
                    primaryWeaponOnly = order.EngagementOrderType == EngagementOrderType.Sail; 
                }

                if (order.IsGroupAttack && !IsInGroupWithOthers())
                    order.IsGroupAttack = false;

                if (order.IsGroupAttack)
                {
                    statuses = Group.GetAllWeaponEngagementStatuses(order.WeaponClassId, order.TargetDetectedUnit,
                        primaryWeaponOnly);
                }
                else
                {
                    EngagementStatus engagementStatus = GetBestAvailableWeapon(order.WeaponClassId, order
                            .TargetDetectedUnit,
                        primaryWeaponOnly);

                    if (engagementStatus != null)
                        statuses.Add(engagementStatus);
                }

                EngagementStatus engagementStatusResult = GetBestUnitEngagementStatusResult(statuses, primaryWeaponOnly);

                if (engagementStatusResult == null || !engagementStatusResult.WeaponCanBeUsedAgainstTarget)
                {
                    if (!order.IsComputerGenerated)
                    {
                        // send a message back to the sender explaining why it was not possible to order the unit to engage.
                        GameStateInfo info = new GameStateInfo(GameStateInfoType.NoValidWeaponForTarget,
                                                                            Id, order.TargetDetectedUnit.Id);
                        OwnerPlayer.Send(info);
                    }
                    return false;
                }

                // calculate the number of recommended rounds to fire
                int roundCount = 1;
                if (order.RoundCount == 0 && engagementStatusResult.Weapon != null)
                {
                    roundCount = GetPreferredNoOfRounds(order.TargetDetectedUnit, engagementStatusResult.Weapon,
                                                       order.EngagementStrength);
                }
                else
                {
                    roundCount = order.RoundCount;
                }

                var roundsFired = 0;
                var roundsToFire = roundCount;


                // first try firing with the best weapon if it is ready to fire and within range. We do not include further weapons if more ammo 
                // is required, as this could lead to unpredictable behaviour
                if (engagementStatusResult.EngagementStatusResult == EngagementStatusResultType.Ready)
                {

                    roundsFired += engagementStatusResult.Weapon.Fire(order.TargetDetectedUnit, roundCount,
                                                                     engagementStatusResult.DistanceToTargetM);

                    if (roundsFired >= roundCount)
                    {
                        if (order.EngagementOrderType == EngagementOrderType.Sail && UnitClass.IsAircraft)
                        {
                            // air units have finished their attack, take evasive manouvers unless flying in formation or the target is submerged
                            if (!(MovementOrder is MovementFormationOrder) && order.TargetDetectedUnit.DomainType != DomainType.Subsurface)
                            {
                                // we only evade if the target unit is not classified as an air unit, or if it is known to carry air-to-air missiles
                                if (order.TargetDetectedUnit.DomainType != DomainType.Air || order.TargetDetectedUnit.IsKnownToSupportRole(Role.AirToAirMissile))
                                    EvadeIncomingThreat(order.TargetDetectedUnit, 60000, false, order);
                            }
                        }

                        return true;
                    }

                    // OK, we fired the best weapon and were able to fire already, having fired the max rounds the weapon can fire. Enqueue the remainder to be fired by other weapons eventually.
                    // (bomber aircraft drop their bombs, helicopters and cruise missiles may carry other weapons)
                    order.RoundCount = roundCount - roundsFired;
                    if (order.RoundCount > 0)
                    {
                        order.WeaponClassId = engagementStatusResult.Weapon.WeaponClass.Id;
                        Orders.Enqueue(order);
                    }

                    return true;
                }

                if (engagementStatusResult.EngagementStatusResult == EngagementStatusResultType.TargetInvisible)
                {
                    #region Move to last known position whilst scanning

                    double bearing = MapHelper.CalculateBearingDegrees(Position.Coordinate,
                                                                      order.TargetDetectedUnit.Position.Coordinate);
                    Coordinate coord = MapHelper.CalculateNewPosition2(Position.Coordinate, bearing, 1000);
                    var bearingWaypoint = new Waypoint(coord);
                    bearingWaypoint.IsNotRecurring = true;
                    bearingWaypoint.Orders.Add(order);

                    if (MovementOrder == null || (MovementOrder is MovementFormationOrder))
                        MovementOrder = new MovementOrder();

                    MovementOrder.AddWaypointToTop(bearingWaypoint);
                    return true;

                    #endregion
                }

                if (engagementStatusResult.EngagementStatusResult == EngagementStatusResultType.DisqualRangeMax)
                {
                    if (order.EngagementOrderType == EngagementOrderType.Sail)
                    {
                        if (HasAnyEngagementOrders(order.TargetDetectedUnit))
                            return true; // already got one...

                        var orders = new Orders<BaseOrder>();
                        orders.Add(order);

                        if (MovementOrder == null || (MovementOrder is MovementFormationOrder))
                            MovementOrder = new MovementOrder();

                        // get the target velocity to see if we need a faster or slower speed final dash
                        if (order.TargetDetectedUnit.RefersToUnit != null)
                        {
                            BaseUnit target = order.TargetDetectedUnit.RefersToUnit;
                            if (target != null)
                            {
                                PositionRelationship positionRelationship;
                                positionRelationship = MapHelper.CalculatePositionRelationship(Position,
                                    ActualSpeedKph,
                                    target.Position,
                                    target.ActualSpeedKph);

                                if (positionRelationship.RelativeBearing == RelativeBearing.Astern)
                                {
                                    // target pursuit
                                    if (ActualSpeedKph <= (target.ActualSpeedKph * 1.2))
                                    {
                                        // increase speed as its still faster
                                        if (GetSpeedTypeFromKph(ActualSpeedKph) < UnitSpeedType.Flank &&
                                            HasEnoughFuelToReachTarget(target.Position.Coordinate,
                                                UnitSpeedType.Flank, true))
                                        {
                                            UserDefinedSpeed = UnitSpeedType.Flank;
                                        }
                                        else if (UnitClass.MaxSpeedKph > UnitClass.MilitaryMaxSpeedKph &&
                                                 HasEnoughFuelToReachTarget(target.Position.Coordinate,
                                                     UnitSpeedType.OverDrive, true))
                                        {
                                            UserDefinedSpeed = UnitSpeedType.OverDrive;
                                        }
                                    }
                                }
                            }
                        }

                        var wpt = new Waypoint(order.TargetDetectedUnit);
                        wpt.DesiredDistanceToTargetM = CalculateDesiredWeaponDistanceToTargetM(engagementStatusResult);
                        wpt.Orders = orders;
                        wpt.IsNotRecurring = true;
                        MovementOrder.AddWaypointToTop(wpt);
                        if (ActualSpeedKph < 1.0)
                            ActualSpeedKph = UnitClass.CruiseSpeedKph;

                        TargetDetectedUnit = order.TargetDetectedUnit;

                        if (order.TargetDetectedUnit != null)
                        {
                            order.TargetDetectedUnit.TargettingList.Add(new DetectedUnitTargetted(null, this));
                        }

                        return true;
                    }

                    if (!order.IsComputerGenerated)
                    {
                        if (order.TargetDetectedUnit.FriendOrFoeClassification != FriendOrFoe.Foe)
                        {
                            GameManager.Instance.Log.LogError(
                                string.Format(
                                    "ExecuteEngagementOrder: {0} is not permitted to engage {1} as it is designated {2}.",
                                    ToString(), order.TargetDetectedUnit.ToString(), order.TargetDetectedUnit.FriendOrFoeClassification));
                            return false;
                        }

                        // send a message back to the sender explaining why it was not possible to order the unit to engage.
                        GameStateInfo info = new GameStateInfo(GameStateInfoType.TargetOutOfRange, Id);
                        info.RadiusM = engagementStatusResult.DistanceToCloseM;
                        info.SecondaryId = order.TargetDetectedUnit.Id;
                        OwnerPlayer.Send(info);
                    }


                    return false;
                }

                // try using other weapons

                foreach (EngagementStatus estatus in statuses)
                {
                    if (estatus.EngagementStatusResult == EngagementStatusResultType.Ready &&
                        estatus.Weapon.Id != engagementStatusResult.Weapon.Id)
                    {
                        int roundsFired2 = estatus.Weapon.Fire(order.TargetDetectedUnit, roundsToFire,
                                                              estatus.DistanceToTargetM);
                        roundsFired += roundsFired2;

                        roundsToFire = roundCount - roundsFired;
                        if (roundsToFire < 1) return true;
                    }
                }

                // still can't fire enough rounds or at all, so requeue
                if (roundsToFire > 0)
                {
                    order.RoundCount = roundsToFire;
                    Orders.Enqueue(order);
                    return true;
                }

                return roundsFired > 0;
            }

            // orders originating from the player, to fire on a specific position with a specific weapon class
            if (order.Position != null)
            {
                IEnumerable<BaseWeapon> weapons = Weapons.Where(w => (w.WeaponClass.Id == order.WeaponClassId) && 
                                                                     (w.AmmunitionRemaining > 0));
                BaseWeapon weapon = weapons.FirstOrDefault();

                if (weapon == null)
                {
                    GameManager.Instance.Log.LogError(
                        string.Format(
                            "ExecuteEngagementOrder: {0}  Could not fire on that position. No weapon or ammunition available.",
                            this));
                    return false;
                }

                if (order.EngagementOrderType == EngagementOrderType.BearingFire && !weapon.WeaponClass.CanFireBearingOnly)
                {
                    GameManager.Instance.Log.LogError(
                        string.Format(
                            "ExecuteEngagementOrder: weapon {0} can not fire bearing only.",
                            weapon.ToString()));
                    return false;
                }

                int roundsToFire = 1;
                switch (order.EngagementStrength)
                {
                    case EngagementStrength.Maximum:
                        roundsToFire = 2;
                        break;

                    case EngagementStrength.Lethal:
                        roundsToFire = 10;
                        break;

                    case EngagementStrength.Skirmish:
                        break;
                }

                roundsToFire = MapHelper.Clamp(roundsToFire, 1, weapon.AmmunitionRemaining);
               
                if (!weapon.WeaponClass.SpawnsUnitOnFire)
                {
                    roundsToFire = MapHelper.Clamp(roundsToFire, 1, weapon.WeaponClass.MaxSimultanousShots);
                }
                    
                // check readiness and range
                if (weapon.IsReady)
                {
                    if (weapon.IsCoordinateInSectorRange(order.Position.Coordinate))
                    {
                        return weapon.Fire(order.Position, roundsToFire, true) > 0;
                    }
                    else
                    {
                        // not in turret range, so move to a position where we can fire on it
                        // move to the coordinate of the target and thus bring it into range for the target
                        double bearing = MapHelper.CalculateBearingDegrees(Position.Coordinate,
                                                                          order.Position.Coordinate);
                        Coordinate coord = MapHelper.CalculateNewPosition2(Position.Coordinate, bearing, 100);
                        if (MovementOrder == null || (MovementOrder is MovementFormationOrder))
                            MovementOrder = new MovementOrder();

                        var wpt = new Waypoint(coord);
                        wpt.Orders.Add(order);
                        MovementOrder.AddWaypointToTop(wpt);
                        if (ActualSpeedKph < 1.0)
                            ActualSpeedKph = UnitClass.CruiseSpeedKph;
                        return true;
                    }
                }

                // weapon has not completed reloading, requeue the order
                Orders.Enqueue(order);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calculates the ideal distance at which a weapon should fire on a target
        /// </summary>
        /// <param name="bestWeaponStatus">The best weapon status</param>
        /// <returns>Distance in meters</returns>
        public double CalculateDesiredWeaponDistanceToTargetM(EngagementStatus bestWeaponStatus)
        {
            if (bestWeaponStatus == null || bestWeaponStatus.Weapon == null || bestWeaponStatus.TargetDetectedUnit == null)
                return 0;

            return bestWeaponStatus.Weapon.CalculateDesiredWeaponDistanceToTargetM(bestWeaponStatus.TargetDetectedUnit);
        }

        /// <summary>
        /// Retrieves the engagement status for a specific weapon class for a given detected unit.
        /// Only the weapon with the best status will be returned.
        /// </summary>
        /// <param name="weaponClassId">The weapon class</param>
        /// <param name="detectedUnit">The detected unit to target</param>
        /// <param name="primaryWeaponsOnly">true if the engagement status should only be considered for the primary weapon</param>
        /// <returns>The engagement status</returns>
        public EngagementStatus GetUnitEngagementStatus(string weaponClassId, DetectedUnit detectedUnit, bool primaryWeaponsOnly)
        {
            List<EngagementStatus> statuses = GetAllWeaponEngagementStatuses(weaponClassId, detectedUnit);
            return GetBestUnitEngagementStatusResult(statuses, primaryWeaponsOnly);
        }

        /// <summary>
        /// Retrieves all the engagement statuses of all weapons available for the detected unit
        /// </summary>
        /// <param name="weaponClassId">The weapon class to match</param>
        /// <param name="detectedUnit">The target detected unit</param>
        /// <returns>List of all engagement statuses for all weapons available</returns>
        public List<EngagementStatus> GetAllWeaponEngagementStatuses(string weaponClassId, DetectedUnit detectedUnit)
        {
            var refersToUnit = detectedUnit.RefersToUnit;
            if (refersToUnit == null || refersToUnit.Position == null)
            {
                var noWpn = new EngagementStatus(this, EngagementStatusResultType.NoTargetAvailable);
                return new List<EngagementStatus> { noWpn };
            }

            double distanceToTarget = MapHelper.CalculateDistance3DM(Position, refersToUnit.Position);

            return Weapons
                .Where(wpn =>
                    (string.IsNullOrEmpty(weaponClassId) || (wpn.WeaponClass.Id == weaponClassId)))
                .Select(wpn => wpn.GetEngagementStatus(detectedUnit, distanceToTarget))
                .ToList();
        }

        /// <summary>
        /// Retrieves the engagement status indicating the overall engagement status result by selecting the weapon with the best 
        /// result from a list of weapon engagement statuses
        /// </summary>
        /// <param name="weaponStatuses">Weapon statuses to search</param>
        /// <param name="primaryWeaponOnly">true if the best status should only be counted towards the primary weapon</param>
        /// <returns>Best status from the list of the best result</returns>
        public EngagementStatus GetBestUnitEngagementStatusResult(List<EngagementStatus> weaponStatuses, bool primaryWeaponOnly)
        {
            if (weaponStatuses == null || weaponStatuses.Count == 0)
                return null;

            if (primaryWeaponOnly)
            {
                weaponStatuses.RemoveAll(w => w.Weapon !=null && w.Weapon.IsPrimaryWeapon == false);
            }

            if (weaponStatuses.Count == 0)
                return null;

            int bestScore = weaponStatuses.Max(s => s.Score);
            EngagementStatus bestStatus = weaponStatuses.First(s2 => s2.Score == bestScore);
            return bestStatus;
        }

        /// <summary>
        /// Gets whether the unit has an active radar switched on
        /// </summary>
        public bool IsUsingActiveRadar()
        {
            try
            {
                System.Collections.Generic.IEnumerable<BaseSensor> sensors = Sensors.Where(s => s.SensorClass.SensorType == SensorType.Radar &&
                                                        s.SensorClass.IsPassiveActiveSensor &&
                                                        s.IsActive == true);

                return sensors.Any();
            }
            catch (Exception)
            {
                return false;
            }            
        }

        /// <summary>
        /// Gets whether the unit has an active sonar switched on
        /// </summary>
        public bool IsUsingActiveSonar()
        {
            try
            {
                System.Collections.Generic.IEnumerable<BaseSensor> sensors = Sensors.Where(s => s.SensorClass.SensorType == SensorType.Sonar &&
                                                        s.SensorClass.IsPassiveActiveSensor &&
                                                        s.IsActive);

                return sensors.Any();
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns true if this unit's primary weapons are out of ammunition
        /// </summary>
        public bool IsPrimaryWeaponsOutOfAmmo()
        {
            bool hasAmmo = false;
            bool hasPrimaryWeapon = false;
            foreach (BaseWeapon w in Weapons)
            {
                if (w.WeaponClass.IsNotWeapon) continue;
                if (w.IsPrimaryWeapon)
                {
                    hasPrimaryWeapon = true;
                    if (w.AmmunitionRemaining > 0) hasAmmo = true;
                }
            }
            return hasPrimaryWeapon && !hasAmmo;
        }

        /// <summary>
        /// Checks whether a unit is out of ammo for its primary weapons and if engaged in a mission, 
        /// can abort its current mission and return to base.
        /// </summary>
        public void IsOutOfAmmo()
        {
            if (DomainType == DomainType.Air)
            {
                bool anyAmmo = IsPrimaryWeaponsOutOfAmmo();
                
                if (anyAmmo)
                {
                    if (!IsInGroupWithOthers())
                    {
                        ReturnToBase();
                    }
                    else
                    {
                        if (IsGroupMainUnit())
                        {
                            // all units in the group RTB if out of ammo
                            bool anyUnitOutOfAmmo = true;
                            foreach (BaseUnit u in Group.Units)
                            {
                                if (!u.IsPrimaryWeaponsOutOfAmmo()) anyUnitOutOfAmmo = false;
                            }
                            if (anyUnitOutOfAmmo)
                            {
                                ReturnToBase();
                            }
                        }
                        else
                        {
                            // if not main-unit in a group, just RTB on your own
                            ReturnToBase();
                        }
                    }
                }
            }
        }

        public void SetMissionStatusFromOrders()
        {
            MissionType prevMissionType = _missionType;

            if (IsInGroupWithOthers() && !IsGroupMainUnit())
            {
                // group mates mission status are determined by the
                // the mission status of the main unit in the group
                Group.MainUnit.SetMissionStatusFromOrders();
                MissionType = Group.MainUnit.MissionType;
            }
            else
            {
                if (HasAnyEngagementOrders())
                {
                    MissionType = MissionType.Attack;
                    DetectedUnit detectedUnit = GetTargetUnitFromEngagementOrders();
                    if (detectedUnit != null)
                    {
                        TargetDetectedUnit = detectedUnit;
                    }
                } 
                else if (IsOrderedToReturnToBase)
                {
                    MissionType = MissionType.MoveBase;
                } 
                else if (MissionType != MissionType.Critical)
                {
                    MissionType = MissionType.Normal;
                }
            }

            if (prevMissionType != _missionType)
                SetDirty(DirtyStatus.UnitChanged);
        }

        // autonomous behaviours
        public void RespondToImminentThreat(DetectedUnit threateningDetectedUnit)
        {
            bool channelFull = false;

            if (UnitClass.IsMissileOrTorpedo)
                return;

            bool isClassifiedAsTorpedoOrMissile = (threateningDetectedUnit.DetectionClassification == DetectionClassification.Torpedo) ||
                        (threateningDetectedUnit.DetectionClassification == DetectionClassification.Missile);
            int enemyMissilesInCourse = threateningDetectedUnit.CountTargettingMissiles();

            int mslCap = 2;
            if (OwnerPlayer.AIHandler != null)
            {
                mslCap = OwnerPlayer.AIHandler.GetMaxTargettingMissiles(threateningDetectedUnit);
            }

            #region Engage weapons orders

            if (threateningDetectedUnit.CanBeTargeted)
            {
                if (HasAnyEngagementOrders(threateningDetectedUnit))
                {
                    channelFull = true;
                }
                else if (WeaponOrders == WeaponOrders.WEAPON_SELF_DEFENCE)
                {
                    if (CanImmediatelyFireOnTargetType(threateningDetectedUnit) && 
                            enemyMissilesInCourse < mslCap)
                    {
                        if (isClassifiedAsTorpedoOrMissile || OwnerPlayer.IsComputerPlayer)
                        {
                            EngageDetectedUnit(threateningDetectedUnit, EngagementOrderType.Intercept, string.Empty, false, true);
                            channelFull = true;
                            return;
                        }
                    }

                    // for computer players, act on normal instinctive threats, for non-missile/torpedo considered to be threatening
                    // as well. No unit should tolerate to constantly get near another unit without some sort of response
                    if (OwnerPlayer.IsComputerPlayer && MissionType == MissionType.Normal
                        && CanTargetDetectedUnit(threateningDetectedUnit, false))
                    {
                        EngagementOrderType engagementType = EngagementOrderType.Intercept;
                        if (DomainType == DomainType.Air)
                            engagementType = EngagementOrderType.Sail;

                        EngageDetectedUnit(threateningDetectedUnit, engagementType, string.Empty, IsInGroupWithOthers(), false);
                        channelFull = true;
                    }
                }
                else if (WeaponOrders == WeaponOrders.WEAPON_FIRE_AT_WILL && threateningDetectedUnit.RefersToUnit != null)
                {
                    if (isClassifiedAsTorpedoOrMissile && 
                        CanImmediatelyFireOnTargetType(threateningDetectedUnit)  &&
                            enemyMissilesInCourse < mslCap)
                    {
                            EngageDetectedUnit(threateningDetectedUnit, EngagementOrderType.Intercept, string.Empty, false, true);
                            channelFull = true;
                    }
                }

            }

            if (channelFull)
                return;
            #endregion


            #region Evade Route Orders

            if (IsMarkedForDeletion) // might have been destroyed by other AI behaviours triggered by incoming threat
                return;
            if (threateningDetectedUnit.IsMarkedForDeletion)
                return;

            if (Position == null) return;
            if (threateningDetectedUnit.Position == null) return; // may have been destroyed or is a risk of being copied by another thread

            double distToThreateningUnitM = MapHelper.CalculateDistanceRoughM(Position.Coordinate, 
                threateningDetectedUnit.Position.Coordinate);

            if (OwnerPlayer.IsAutomaticallyEvadingAttacks)
            {

                switch (DomainType)
                {
                    case DomainType.Surface:
                    case DomainType.Subsurface:
                        if (threateningDetectedUnit.DetectionClassification == DetectionClassification.Torpedo)
                        {
                            EvadeIncomingThreat(threateningDetectedUnit, 19000, true, null);
                            channelFull = true;
                            return;
                        }

                        break;
                    case DomainType.Air:
                        if (IsOrderedToReturnToBase) break;

                        if ((isClassifiedAsTorpedoOrMissile) ||
                            (distToThreateningUnitM < 150000))
                        {
                            EvadeIncomingThreat(threateningDetectedUnit, 37500, true, null);
                            channelFull = true;
                        }

                        break;
                    case DomainType.Land:
                        break;
                }
            }

            #endregion
        }

        /// <summary>
        /// Determines whether a detected unit is not identical to this unit, but is a threat to this unit because it might
        /// supports a certain role or supports a certain launch capability
        /// </summary>
        /// <param name="detectedUnit">The detected unit</param>
        /// <returns>true if its a threat.</returns>
        public bool IsKnownThreatToThisUnit(DetectedUnit detectedUnit)
        {
            if (UnitClass.CanBeTargeted == false)
                return false;

            if (!detectedUnit.IsIdentified)
            {
                if (detectedUnit.DetectionClassification == DetectionClassification.Missile && DomainType != DomainType.Subsurface)
                    return true;

                if (detectedUnit.DetectionClassification == DetectionClassification.Torpedo && (
                            DomainType == DomainType.Surface ||
                            DomainType == DomainType.Subsurface))
                    return true;
            }
            else
            {
                if (detectedUnit.RefersToUnit != null &&
                    detectedUnit.RefersToUnit.UnitClass.IsMissileOrTorpedo)
                {
                    MissileUnit missile = detectedUnit.RefersToUnit as MissileUnit;
                    if (missile != null)
                    {
                        BaseWeapon weapon = missile.LaunchWeapon;
                        if (weapon != null)
                        {
                            switch (DomainType)
                            {
                                case DomainType.Unknown:
                                    break;
                                case DomainType.Surface:
                                    return weapon.WeaponClass.CanTargetSurface;

                                case DomainType.Air:
                                    return weapon.WeaponClass.CanTargetAir;

                                case DomainType.Subsurface:
                                    return weapon.WeaponClass.CanTargetSubmarine;

                                case DomainType.Land:
                                    return weapon.WeaponClass.CanTargetLand;
                            }
                        }
                    }
                }
            }

            switch (DomainType)
            {
                case DomainType.Surface:
                    return detectedUnit.IsKnownToSupportRole(Role.SurfaceToSurfaceMissile);

                case DomainType.Air:
                    return detectedUnit.IsKnownToSupportRole(Role.AirToAirMissile);

                case DomainType.Subsurface:
                    return detectedUnit.IsKnownToSupportRole(Role.TorpedoAttack);

                case DomainType.Land:
                    return detectedUnit.IsKnownToSupportRole(Role.Artillery);
            }

            return false;
        }

        #endregion

        #endregion
    }
}
