/*
 * Order dispatch, group joining and combat damage for a unit. ExecuteOrders takes one order at a
 * time from the unit's Orders queue. Scheduled, blocked or fanned-out work goes back onto that
 * same queue, and orders marked for deletion are skipped. Both InflictDamageFromProjectileHit
 * overloads follow the same path: roll the hit, apply clamped damage and critical damage, then
 * build one battle damage report for the attacker and a possibly stripped clone for the defender.
 * Ids in each report are mapped to that player's detected-unit ids before sending, and the target
 * is destroyed last.
 */
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units {
    public partial class BaseUnit {
        /// <summary>
        /// Dispatches on the runtime order type first and falls back to a switch on OrderType for
        /// plain orders. An OrderType with no case is ignored.
        /// </summary>
        public void ExecuteOrders(BaseOrder order) {
            // Orders flagged by RemoveExistingEngagementOrders, or otherwise marked, are dropped
            // here rather than removed from the queue while it is being enumerated.
            if (order.IsMarkedForDeletion) return;
            
            // Waypoints are cleared for any order with this flag. The queued orders are wiped only
            // when the order came from the computer, so player-issued orders survive.
            if (order.RemoveAllExistingWaypoints) {
                ClearAllWaypoints();
                if (order.IsComputerGenerated) {
                    Orders.Clear();
                }
            }
            if (order is ScheduledOrder) {
                var so = order as ScheduledOrder;
                // When the trigger time has passed, the wrapped orders are released into the queue
                // and the recurrence is counted down. Otherwise the scheduled order itself is put
                // back to wait.
                if (so.TriggerNextTime < GameManager.Instance.Game.GameCurrentTime) {
                    foreach (var singleOrder in so.Orders) {
                        Orders.AddFirst(singleOrder);
                    }
                    // RecurringCount 3 fires three times: 3→2 and 2→1 re-enqueue with a new
                    // trigger time, and 1→0 drops it. A count of 0 or less still fires once.
                    so.RecurringCount--;
                    if (so.RecurringCount > 0) {
                        // The next trigger is measured from the current game time, not from the
                        // old trigger time, so late firing shifts the whole schedule.
                        so.TriggerNextTime = GameManager.Instance.Game.GameCurrentTime.AddSeconds(so.TriggerInSec);
                        Orders.Enqueue(so);
                    }
                } else {
                    Orders.AddFirst(so);
                }
            } else if (order is EngagementOrder) {
                ExecuteEngagementOrder((EngagementOrder)order);
            } else if (order is MovementFormationOrder) {
                // This branch is tested before the MovementOrder branch, so a formation order
                // replaces the movement order whole instead of having its waypoints appended.
                MovementOrder = order as MovementFormationOrder;
                SetDirty(DirtyStatus.AttributesChanged);
            } else if (order is MovementOrder) {
                var mo = order as MovementOrder;
                // Only waypoints the unit can reach are kept. If none survive, the order has no
                // effect at all: no speed change and no dirty flag.
                var wpList = mo.GetWaypoints().Where(wp => IsValidWaypointForUnit(wp.Position)).ToList();
                if (wpList.Any()) {
                    // A formation order is swapped for a fresh MovementOrder, so the new waypoints
                    // are not appended to a formation-driven movement.
                    if (MovementOrder is MovementFormationOrder) {
                        MovementOrder = new MovementOrder();
                    }
                    foreach (var waypoint in wpList) {
                        MovementOrder.AddWaypoint(waypoint);
                    }
                    // An explicit speed type on the order wins. Without one, a unit that is nearly
                    // stopped (below 1 kph) is started at its class cruise speed so it actually
                    // moves toward the waypoints.
                    if (order.UnitSpeedType != UnitSpeedType.None) {
                        UserDefinedSpeed = order.UnitSpeedType;
                    } else if (ActualSpeedKph < 1.0) {
                        ActualSpeedKph = UnitClass.CruiseSpeedKph;
                    }
                    MovementOrder.IsRecurring = mo.IsRecurring;
                    // The ETA is recomputed after all waypoints are added and the speed is
                    // settled, because both feed into it.
                    ReCalculateEta();
                    SetDirty(DirtyStatus.AttributesChanged);
                }
            } else if (order is LaunchAircraftOrder) {
                var launchOrder = order as LaunchAircraftOrder;
                // If there is no hangar or it is not ready, the launch order goes back on the
                // queue instead of being lost.
                if (AircraftHangar != null && AircraftHangar.IsReady) {
                    LaunchAircraft(launchOrder.UnitList, order.GroupId, string.Empty, order.Orders, order.Tag);
                } else {
                    Orders.Enqueue(order);
                }
            } else {
                switch (order.OrderType) {
                    case OrderType.ReturnToBase: {
                            // Only aircraft react. For other units this order does nothing.
                            if (this is AircraftUnit) {
                                // A SecondId names a new carrier to be rehomed to. Without it, the
                                // return flag is cleared before ReturnToBase is called.
                                if (!string.IsNullOrEmpty(order.SecondId)) {
                                    SetHomeToNewCarrier(order.SecondId);
                                } else {
                                    IsOrderedToReturnToBase = false;
                                    ReturnToBase();
                                }
                            }
                            break;
                        }
                    case OrderType.SetSensorActivePassive: {
                            // Without a SecondId, the switch applies to every sensor of the
                            // order's SensorType. With one, it targets that single component.
                            if (string.IsNullOrEmpty(order.SecondId)) {
                                SetSensorsActivePassive(order.SensorType, order.IsParameter);
                            } else {
                                var sensor = (GetComponent(order.SecondId) as BaseSensor);
                                if (sensor != null) {
                                    // Only sensors that can switch between passive and active
                                    // change state, but the unit is marked dirty whenever the
                                    // component is a sensor.
                                    if (sensor.SensorClass.IsPassiveActiveSensor) {
                                        sensor.IsActive = order.IsParameter;
                                    }
                                    SetDirty(DirtyStatus.AttributesChanged);
                                }
                            }
                            break;
                        }
                    case OrderType.SetSensorOperational: {
                            var sensor = (GetComponent(order.SecondId) as BaseSensor);
                            // This path handles a single deployable sensor named by SecondId. For
                            // any other SecondId, the else branch fans the order out.
                            if (sensor != null && sensor.SensorClass.IsDeployableSensor) {
                                sensor.IsOperational = order.IsParameter;
                                if (sensor.IsOperational) {
                                    // Deploying starts a readiness countdown from the class deploy
                                    // time. Retracting resets it to 0 below.
                                    if (sensor.SensorClass.TimeToDeploySec > 0) {
                                        sensor.ReadyInSec = sensor.SensorClass.TimeToDeploySec;
                                    }
                                    // A deployed sensor may cap the unit's speed. Example: a cap
                                    // of 20 kph while moving at 30 kph sets the speed to 20 kph
                                    // and picks the speed type matching 20 kph.
                                    if (sensor.SensorClass.MaxSpeedDeployedKph > 0
                                        && ActualSpeedKph > sensor.SensorClass.MaxSpeedDeployedKph) {
                                        ActualSpeedKph = sensor.SensorClass.MaxSpeedDeployedKph;
                                        UserDefinedSpeed = GetSpeedTypeFromKph(sensor.SensorClass.MaxSpeedDeployedKph);
                                    }
                                    // Only the desired height is lowered, so the unit descends
                                    // toward the cap over time instead of jumping.
                                    if (sensor.SensorClass.MaxHeightDeployedM > 0 && Position != null 
                                        && Position.HasHeightOverSeaLevel && Position.HeightOverSeaLevelM > sensor.SensorClass.MaxHeightDeployedM) {
                                        DesiredHeightOverSeaLevelM = sensor.SensorClass.MaxHeightDeployedM;
                                    }
                                    // For a variable depth sonar, a positive ValueParameter
                                    // chooses the intermediate deployment depth.
                                    if (sensor is Sonar && sensor.SensorClass.IsVariableDepthSensor && order.ValueParameter > 0) {
                                        var s = sensor as Sonar;
                                        if (s != null) {
                                            s.IsDeployedIntermediateDepth = true;
                                        }
                                    }
                                } else {
                                    sensor.ReadyInSec = 0;
                                }
                                SetDirty(DirtyStatus.AttributesChanged);
                            } else {
                                try {
                                    // One sub-order is queued per deployable sensor of the
                                    // requested type, each carrying that sensor's Id. When
                                    // processed, each sub-order takes the single-sensor branch
                                    // above. Example: two deployable sonars of that type produce
                                    // two queued orders.
                                    foreach (var s in Sensors) {
                                        if (s.SensorClass.IsDeployableSensor && s.SensorClass.SensorType == order.SensorType) {
                                            var subOrder = new BaseOrder(OwnerPlayer, OrderType.SetSensorOperational);
                                            subOrder.SecondId = s.Id;
                                            subOrder.IsParameter = order.IsParameter;
                                            subOrder.ValueParameter = order.ValueParameter;
                                            Orders.Enqueue(subOrder);
                                        }
                                    }
                                } catch (System.Exception) {
                                }
                            }
                            break;
                        }
                    case OrderType.SetSpeed: {
                            SetDirty(DirtyStatus.AttributesChanged);
                            // IsParameter marks the order as group-wide. Copies sent to the other
                            // members have it cleared, so they do not broadcast the order again.
                            if (order.IsParameter && IsInGroupWithOthers()) {
                                foreach (var unit in Group.Units) {
                                    if (unit.Id != Id) {
                                        var cOrder = order.Clone();
                                        cOrder.IsParameter = false;
                                        unit.Orders.Enqueue(cOrder);
                                    }
                                }
                            }
                            // A positive ValueParameter is an exact speed in kph, and the speed
                            // type is derived from it. Otherwise the speed type on the order sets
                            // the kph.
                            if (order.ValueParameter > 0) {
                                ActualSpeedKph = order.ValueParameter;
                                UserDefinedSpeed = GetSpeedTypeFromKph(order.ValueParameter);
                            } else {
                                ActualSpeedKph = GetSpeedInKphFromSpeedType(order.UnitSpeedType);
                                UserDefinedSpeed = order.UnitSpeedType;
                            }
                            break;
                        }
                    case OrderType.SetElevation: {
                            // A non-zero ValueParameter sets actual and desired height at once,
                            // and the height/depth mark is derived from the new actual height.
                            // Negative values also take this path.
                            if (order.ValueParameter != 0) {
                                ActualHeightOverSeaLevelM = order.ValueParameter;
                                DesiredHeightOverSeaLevelM = order.ValueParameter;
                                UserDefinedElevation = MapHelper.ToHeightDepthMark(ActualHeightOverSeaLevelM.Value);
                            } else {
                                // Otherwise the height comes from the height/depth mark. The unit
                                // is marked dirty only when the desired height really changes.
                                var elevationM = GetElevationMFromHeightDepthMark(order.HeightDepthPoints);
                                if (DesiredHeightOverSeaLevelM != elevationM) {
                                    SetDirty(DirtyStatus.AttributesChanged);
                                }
                                UserDefinedElevation = order.HeightDepthPoints;
                                DesiredHeightOverSeaLevelM = elevationM;
                            }
                            break;
                        }
                    case OrderType.SetWeaponLoad:
                        // The weapon load is applied to the unit named by SecondId among the
                        // owner's units, which need not be this unit. An unknown id is ignored.
                        var unitToLoadWeaponOn = OwnerPlayer.GetUnitById(order.SecondId);
                        if (unitToLoadWeaponOn != null) {
                            // A named load in StringParameter takes priority over the load type
                            // and modifier pair.
                            if (string.IsNullOrEmpty(order.StringParameter)) {
                                unitToLoadWeaponOn.SetWeaponLoad(order.WeaponLoadType, order.WeaponLoadModifier);
                            } else {
                                unitToLoadWeaponOn.SetWeaponLoad(order.StringParameter);
                            }
                        }
                        break;
                    case OrderType.SetTacticalFormation: {
                            SetNewGroupFormation(order.Formation);
                            break;
                        }
                    case OrderType.MoveToTacticalPosition: {
                            FormationPositionId = order.SecondId;
                            SetUnitFormationOrder();
                            break;
                        }
                    case OrderType.SplitGroup: {
                            if (Group != null) {
                                Group.SplitGroup(order.ParameterList);
                            } else {
                                GameManager.Instance.Log.LogError("Split group order sent to unit " + this.ToShortString() + " which is not in a group.");
                            }
                            break;
                        }
                    case OrderType.JoinNewGroup: {
                            JoinNewGroup(order);
                            break;
                        }
                    case OrderType.RefuelInAir: {
                            // Only works when this unit is an aircraft and SecondId names another
                            // aircraft of the same owner. Otherwise nothing happens.
                            var a = this as AircraftUnit;
                            if (a != null) {
                                var aircraft = OwnerPlayer.GetUnitById(order.SecondId) as AircraftUnit;
                                if (aircraft != null) {
                                    var result = a.RefuelInAir(aircraft);
                                    // On failure, the AI handler is told only for
                                    // computer-generated orders. The owning player always gets a
                                    // FailedOrderExecution notice.
                                    if (!result) {
                                        if (order.IsComputerGenerated) {
                                            OwnerPlayer.AIHandler.RefuelInAirFailed(a, aircraft);
                                        }
                                        OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.FailedOrderExecution, Id, aircraft.Id));
                                    }
                                }
                            }
                            break;
                        }
                    case OrderType.MissileSearchForTarget: {
                            var unit = this as MissileUnit;
                            if (unit != null) {
                                unit.SearchForTarget(order);
                            } else {
                                GameManager.Instance.Log.LogError(string.Format("ExecuteOrders: MissileSearchForTarget. Unit {0} is not a missile!", ToShortString()));
                            }
                            break;
                        }
                    case OrderType.SpecialWeapons: {
                            ExecuteSpecialOrder(order);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Resets the mission and target, then marks queued engagement orders for deletion instead
        /// of removing them, so the Orders collection is not changed while it is being iterated.
        /// ExecuteOrders skips these orders later.
        /// </summary>
        public void RemoveExistingEngagementOrders() {
            MissionTargetType = MissionTargetType.Undefined;
            MissionType = MissionType.None;
            TargetDetectedUnit = null;
            foreach (var order in Orders) {
                if (order is EngagementOrder) {
                    order.IsMarkedForDeletion = true;
                }
            }
        }

        /// <summary>
        /// Joins this unit to the group with id SecondId. A group that is unknown or has no main
        /// unit is replaced by a new Group, so the requested id is not kept in that case.
        /// </summary>
        public void JoinNewGroup(BaseOrder order) {
            var groupId = order.SecondId;
            var group = OwnerPlayer.GetGroupById(groupId);
            if (group == null || group.MainUnit == null) {
                group = new Group();
            }
            // A unit with no coordinate cannot measure its distance to the group, so the join is
            // abandoned.
            if (Position == null || Position.Coordinate == null) return;
            BaseUnit mainUnit = this;
            // When this unit is already in a group, its current main unit is used both for the
            // domain check and to move toward the new group. A unit not in any group skips the
            // domain check.
            if (Group != null) {
                mainUnit = Group.MainUnit;
                if (group.MainUnit != null && group.MainUnit.DomainType == DomainType.Surface &&
                    mainUnit.DomainType != DomainType.Surface) {
                    //subs and aircraft cannot join a surface group
                    var stateInfo = new GameStateInfo(GameStateInfoType.JoinGroupFailed, Id, group.Id);
                    OwnerPlayer.Send(stateInfo);
                    return;
                }
            }
            // Units more than 10 km (3D) from the new group's main unit do not join yet. A
            // waypoint toward that main unit is put at the top of the current leader's movement
            // order, and a fresh JoinNewGroup order for the same id is attached to it. The owner
            // is told and the method returns.
            if (group.MainUnit != null) {
                var distanceToGroupM = MapHelper.CalculateDistance3DM(Position, group.MainUnit.Position);
                if (distanceToGroupM > 10000) { //distance higher than 10km, unit should get closer to join group
                    var wp = new Waypoint(group.MainUnit);
                    wp.DesiredDistanceToTargetM = 10000; //say that we want to be 10km away, so we know when unit should do the next thing.
                    var joinGroupOrder = new BaseOrder(OwnerPlayer, OrderType.JoinNewGroup) { SecondId = groupId };
                    wp.Orders.Add(joinGroupOrder);
                    mainUnit.MovementOrder.AddWaypointToTop(wp);
                    var stateInfo = new GameStateInfo(GameStateInfoType.NewGroupMemberWaypointAdded, Id, group.Id);
                    OwnerPlayer.Send(stateInfo);
                    return;
                }
            }
            // The join is immediate when the group is new or within 10 km.
            group.AddUnit(this);
            // ParameterList may name more units to add with this one. This unit's own id and ids
            // that resolve to no unit are skipped.
            if (order.ParameterList != null && order.ParameterList.Count > 0) {
                foreach (var otherUnitId in order.ParameterList) {
                    if (otherUnitId != Id) {
                        var unit = GetUnitById(OwnerPlayer, otherUnitId);
                        if (unit != null) {
                            group.AddUnit(unit);
                        }
                    }
                }
            }
            // Formation slots are assigned once, after every member has been added.
            group.AutoAssignUnitsToFormation();
        }

        public bool IsInGroupWithOthers() {
            // True only when a group exists and has at least two members, so a lone unit in its
            // own group counts as not grouped.
            return Group != null && Group.Units.Count > 1;
        }

        public bool IsGroupMainUnit() {
            // The main unit is compared by Id, not by reference.
            return Group != null && Group.MainUnit != null && Group.MainUnit.Id == Id;
        }

        /// <summary>
        /// Resolves a direct-fire weapon hit on this unit. The attacker's OwnerUnit must have a
        /// position, because its coordinate is used without a null check.
        /// </summary>
        public void InflictDamageFromProjectileHit(BaseWeapon weapon) {
            // The flag is set before the roll, so a missed shot still counts as being fired upon.
            OwnerPlayer.HasPlayerBeenFiredUpon = true;
            var hitPercent = weapon.WeaponClass.HitPercent;
            var seaState = GetEffectiveSeaState();
            // Sea state above the weapon's limit rules out a hit, and exactly at the limit halves
            // the chance. Range outside min..max rules it out, and beyond effective range halves
            // it again. Example: 80 at the sea state limit gives 40, and past effective range that
            // becomes 20.
            if (seaState > weapon.WeaponClass.MaxSeaState) {
                hitPercent = 0;
            } else if (weapon.WeaponClass.MaxSeaState == seaState) {
                hitPercent /= 2;
            }
            var distanceM = MapHelper.CalculateDistanceM(weapon.OwnerUnit.Position.Coordinate, Position.Coordinate);
            if (distanceM > weapon.WeaponClass.MaxWeaponRangeM || distanceM < weapon.WeaponClass.MinWeaponRangeM) {
                hitPercent = 0;
            } else if (distanceM > weapon.WeaponClass.EffectiveWeaponRangeM) {
                hitPercent /= 2;
            }
            var isTargetHit = GameManager.Instance.ThrowDice(hitPercent);
            var damageLevel = 0;
            if (isTargetHit) {
                SetDirty(DirtyStatus.AttributesChanged);
                damageLevel = GameManager.Instance.GetDamageHitpoints(weapon.WeaponClass.DamageHitPoints);
            }
            // A miss leaves damageLevel 0, so HitPoints is unchanged. Hit points are clamped at 0.
            HitPoints -= damageLevel;
            if (HitPoints < 0) {
                HitPoints = 0;
            }
            var criticalDamageList = new List<CriticalDamage>();
            // Critical damage is rolled only when the unit took damage and survived. A destroyed
            // unit gets an empty list.
            if (damageLevel > 0 && HitPoints > 0) {
                criticalDamageList = InflictCriticalDamage(damageLevel, weapon.WeaponClass.IsAntiRadiationWeapon);
            }
            var damageReport = new BattleDamageReport();
            damageReport.CriticalDamageList = criticalDamageList;
            damageReport.IsTargetHit = isTargetHit;
            // The damage share is taken from the class maximum and capped at 100. Example: 30
            // damage against 200 max hitpoints gives 15.
            damageReport.DamagePercent = (int)((double)damageLevel / (double)UnitClass.MaxHitpoints * 100);
            if (damageReport.DamagePercent > 100) damageReport.DamagePercent = 100;
            damageReport.GameTimeSec = GameManager.Instance.Game.GameWorldTimeSec;
            damageReport.IsTargetPlatformDestroyed = (HitPoints == 0);
            damageReport.Position = GetPositionInfo();
            if (weapon.OwnerUnit != null && weapon.OwnerUnit.UnitClass != null) {
                damageReport.PlatformInflictingDamageClassId = weapon.OwnerUnit.UnitClass.Id;
                damageReport.PlatformInflictingDamageId = weapon.OwnerUnit.Id;
                damageReport.PlatformInflictingDamageUnitName = weapon.OwnerUnit.Name;
            }
            damageReport.WeaponClassId = weapon.WeaponClass.Id;
            damageReport.PlayerInflictingDamageId = weapon.OwnerPlayer.Id;
            damageReport.PlayerSustainingDamageId = OwnerPlayer.Id;
            damageReport.TargetPlatformClassId = UnitClass.Id;
            damageReport.TargetPlatformUnitName = Name;
            damageReport.TargetPlatformId = Id;

            damageReport.TargetPlatformRoles = new List<Role>();
            foreach (var role in RoleList) {
                damageReport.TargetPlatformRoles.Add(role);
            }
            if (IsCivilianUnit) {
                damageReport.IsTargetCivilianUnit = true;
            }
            if (!weapon.OwnerPlayer.IsEnemy(OwnerPlayer)) {
                damageReport.IsTargetNeutralUnit = true;
            }

            UpdateDamageReportPriorityAndMessage(damageReport);

            // The defender gets a clone, so stripping the attacker's identity affects only the
            // defender's copy. The attacker keeps the full report.
            var vReport = damageReport.Clone();
            //Removing Id of the attacking unit in case defending player doesnt see it in their clients memory
            if (!OwnerPlayer.CanCurrentlySeeEnemyUnit(weapon.OwnerUnit)) {
                vReport.RemoveAttackingPlatformData();
            }
            OwnerPlayer.BattleDamageReports.Add(vReport);
            weapon.OwnerPlayer.BattleDamageReports.Add(damageReport); //add it to attacker also

            // Each report's ids are mapped to the receiving player's detected-unit ids, because
            // clients know enemy units only by those ids. The mapping is done before either report
            // is sent.
            var detectedUnit = OwnerPlayer.GetDetectedUnitByUnitId(vReport.PlatformInflictingDamageId);
            if (detectedUnit != null) {
                vReport.PlatformInflictingDamageId = detectedUnit.Id;
            }
            detectedUnit = weapon.OwnerPlayer.GetDetectedUnitByUnitId(Id);
            if (detectedUnit != null) {
                damageReport.TargetPlatformId = detectedUnit.Id;
            }

            OwnerPlayer.SendNewBattleDamageReport(vReport);
            weapon.OwnerPlayer.SendNewBattleDamageReport(damageReport);

            // Only real damage marks this unit dirty and flags other players' contacts of it.
            if (damageLevel > 0) {
                SetDirty(DirtyStatus.AttributesChanged);
                SendDetectedUnitInfoForThisUnit();
            }

            // Destruction is handled after both reports are sent, so the reports still describe
            // the live unit.
            if (damageReport.IsTargetPlatformDestroyed) {
                IsMarkedForDeletion = true;
                UnitToBeDestroyed();
            }
        }

        /// <summary>
        /// Resolves a missile or torpedo impact. Nothing happens without both positions or when
        /// either side is already marked for deletion, which also stops the same missile from
        /// hitting twice.
        /// </summary>
        public void InflictDamageFromProjectileHit(MissileUnit missileUnit) {
            if (missileUnit == null || missileUnit.Position == null || Position == null) {
                return;
            }
            if (missileUnit.IsMarkedForDeletion || IsMarkedForDeletion) return;
            OwnerPlayer.HasPlayerBeenFiredUpon = true;

            var distanceM = MapHelper.CalculateDistance3DM(Position, missileUnit.Position);
            // A missile more than 100 m away in 3D when this runs counts as having overflown the
            // target. Torpedoes are exempt from this check.
            var hasTargetCrossedOverMissile = distanceM > 100; //in case a missile flies over the target.
            if (missileUnit.UnitClass.UnitType == UnitType.Torpedo) {
                hasTargetCrossedOverMissile = false;
            }
            var isTargetAdjusted = false;
            // An anti-radiation missile always hits a target using active radar. Otherwise its
            // chance is halved, for example 70 to 35. The missile's own HitPercent is changed in
            // both cases.
            if (missileUnit.LaunchWeapon != null && missileUnit.LaunchWeapon.WeaponClass.IsAntiRadiationWeapon) {
                if (IsUsingActiveRadar()) {
                    isTargetAdjusted = true;
                    missileUnit.HitPercent = 100;
                } else {
                    missileUnit.HitPercent = (int)(missileUnit.HitPercent * 0.5);
                }
            }
            var isTargetMissed = hasTargetCrossedOverMissile;
            // The dice are thrown only when the missile did not overfly the target.
            if (!isTargetMissed && !GameManager.Instance.ThrowDice(missileUnit.HitPercent)) {
                isTargetMissed = true;
            }
            var damageLevel = 0;
            // Soft-kill is tried even when the missile already missed, so countermeasure
            // ammunition and fire-detected messages are used either way. A soft-kill always makes
            // it a miss.
            bool isSoftKilled = InflictMissileSoftkill(missileUnit);
            if (isSoftKilled) {
                isTargetMissed = true;
            }
            if (!isTargetMissed) {
                SetDirty(DirtyStatus.AttributesChanged);
                damageLevel = GameManager.Instance.GetDamageHitpoints(missileUnit.DamageHitpoints);
            }
            HitPoints -= damageLevel;
            if (HitPoints < 0) {
                HitPoints = 0;
            }
            var criticalDamageList = new List<CriticalDamage>();
            if (damageLevel > 0 && HitPoints > 0) {
                // isTargetAdjusted, the anti-radiation-against-active-radar case, is passed on to
                // the critical damage roll.
                criticalDamageList = InflictCriticalDamage(damageLevel, isTargetAdjusted);
            }

            var damageReport = new BattleDamageReport();
            damageReport.IsProjectileSoftKilled = isSoftKilled;
            damageReport.CriticalDamageList = criticalDamageList;
            damageReport.IsTargetHit = !isTargetMissed;
            damageReport.DamagePercent = (int)((double)damageLevel / (double)UnitClass.MaxHitpoints * 100);
            if (damageReport.DamagePercent > 100) damageReport.DamagePercent = 100;
            damageReport.GameTimeSec = GameManager.Instance.Game.GameWorldTimeSec;
            damageReport.IsTargetPlatformDestroyed = (HitPoints == 0);
            damageReport.Position = GetPositionInfo();
            if (missileUnit.LaunchPlatform != null && missileUnit.LaunchPlatform.UnitClass != null) {
                damageReport.PlatformInflictingDamageClassId = missileUnit.LaunchPlatform.UnitClass.Id;
                damageReport.PlatformInflictingDamageId = missileUnit.LaunchPlatform.Id;
                damageReport.PlatformInflictingDamageUnitName = missileUnit.LaunchPlatform.Name;
            }
            // MissileId holds the missile's unit id. The defender's copy is remapped to the
            // defender's detected id for that missile further down.
            damageReport.MissileId = missileUnit.Id; //this is an unit id
            damageReport.WeaponClassId = missileUnit.WeaponClassId;
            damageReport.PlayerInflictingDamageId = missileUnit.OwnerPlayer.Id;
            damageReport.PlayerSustainingDamageId = OwnerPlayer.Id;
            damageReport.TargetPlatformClassId = UnitClass.Id;
            damageReport.TargetPlatformUnitName = Name;
            damageReport.TargetPlatformId = Id;
            if (IsCivilianUnit) {
                damageReport.IsTargetCivilianUnit = true;
            }
            if (!missileUnit.OwnerPlayer.IsEnemy(OwnerPlayer)) {
                damageReport.IsTargetNeutralUnit = true;
            }

            damageReport.TargetPlatformRoles = new List<Role>();
            foreach (var role in RoleList) {
                damageReport.TargetPlatformRoles.Add(role);
            }

            UpdateDamageReportPriorityAndMessage(damageReport);

            var vReport = damageReport.Clone();
            //Removing Id of the attacking unit in case defending player doesnt see it in their clients memory
            if (!OwnerPlayer.CanCurrentlySeeEnemyUnit(missileUnit)) {
                vReport.RemoveAttackingPlatformData();
            }
            OwnerPlayer.BattleDamageReports.Add(vReport);
            missileUnit.OwnerPlayer.BattleDamageReports.Add(damageReport); //add it to attacker also

            var detectedUnit = OwnerPlayer.GetDetectedUnitByUnitId(vReport.PlatformInflictingDamageId);
            if (detectedUnit != null) {
                vReport.PlatformInflictingDamageId = detectedUnit.Id;
            }
            //find the detected object id
            detectedUnit = OwnerPlayer.GetDetectedUnitByUnitId(missileUnit.Id);
            if (detectedUnit != null) {
                vReport.MissileId = detectedUnit.Id;
            }
            detectedUnit = missileUnit.OwnerPlayer.GetDetectedUnitByUnitId(Id);
            if (detectedUnit != null) {
                damageReport.TargetPlatformId = detectedUnit.Id;
            }

            OwnerPlayer.SendNewBattleDamageReport(vReport);
            missileUnit.OwnerPlayer.SendNewBattleDamageReport(damageReport);

            // The missile is destroyed in every case, hit or miss, after both reports are sent.
            missileUnit.HitPoints = 0;
            missileUnit.IsMarkedForDeletion = true;
            missileUnit.SetDirty(DirtyStatus.AttributesChanged);

            if (damageLevel > 0) {
                SetDirty(DirtyStatus.AttributesChanged);
                SendDetectedUnitInfoForThisUnit();
            }
            // The attacking player's targeting of the detected unit is updated, with the hit
            // result passed along.
            missileUnit.OwnerPlayer.RemoveTargettingForDetectedUnitAfterImpact(missileUnit, damageReport.IsTargetHit);

            if (damageReport.IsTargetPlatformDestroyed) {
                IsMarkedForDeletion = true;
                UnitToBeDestroyed();
            }
        }

        /// <summary>
        /// Returns true when a countermeasure defeats the missile. Candidates are ready non-weapon
        /// items that have an EW countermeasure type.
        /// </summary>
        public bool InflictMissileSoftkill(MissileUnit missileUnit) {
            var countermeasures = Weapons.Where(w => w.WeaponClass.IsNotWeapon 
                    && w.IsReady && w.WeaponClass.EwCounterMeasures != EwCounterMeasuresType.None);
            if (!countermeasures.Any()) {
                return false;
            }
            // Only the first countermeasure the missile can be soft-killed by is rolled. The
            // method returns on that roll, so later countermeasures are never tried.
            foreach (var countermeasure in countermeasures) {
                if (!missileUnit.CanBeSoftKilled(countermeasure)) continue;
                // Ammunition is spent only on countermeasures that have a limited magazine
                // (MaxAmmunition above 0).
                if (countermeasure.MaxAmmunition > 0) {
                    countermeasure.AmmunitionRemaining--;
                }

                double missileHitPercent = countermeasure.WeaponClass.HitPercent;
                //alter with percent decrease
                if (missileUnit.LaunchWeapon != null && missileUnit.LaunchWeapon.WeaponClass.EwCounterMeasureResistancePercent > 0) {
                    // The launching weapon's resistance percent lowers the countermeasure's
                    // success chance by that share.
                    missileHitPercent *= 1 - (missileUnit.LaunchWeapon.WeaponClass.EwCounterMeasureResistancePercent / 100);
                }
                //Also send a false fire detected message for each new missile
                if (countermeasure.WeaponClass.EwCounterMeasures == EwCounterMeasuresType.TowedDecoy 
                    || countermeasure.WeaponClass.EwCounterMeasures == EwCounterMeasuresType.RadarJammer) {
                    var stateInfo = new GameStateInfo(GameStateInfoType.FireDetected, Id) { 
                        WeaponClassId = countermeasure.WeaponClass.Id 
                    };
                    //send it to self (owner), so that the balance does not change
                    OwnerPlayer.Send(stateInfo);
                    foreach (var player in GameManager.Instance.Game.Players) {
                        // Other competitive human players are told only if they have identified
                        // this unit, and their message uses their detected-unit id.
                        if (player.Id != OwnerPlayer.Id && player.IsCompetitivePlayer && !player.IsComputerPlayer) {
                            var detectedUnit = player.GetDetectedUnitByUnitId(Id);
                            if (detectedUnit != null && detectedUnit.IsIdentified) {
                                player.Send(new GameStateInfo(GameStateInfoType.FireDetectedMore, detectedUnit.Id) { 
                                    WeaponClassId = countermeasure.WeaponClass.Id 
                                });
                            }
                        }
                    }
                }

                return GameManager.Instance.ThrowDice(missileHitPercent);
            }
            return false;
        }

        /// <summary>
        /// Flags every competitive networked player's contact of this unit as changed, so the new
        /// damage state is sent to them. Players with TcpPlayerIndex 0 or below are skipped.
        /// </summary>
        private void SendDetectedUnitInfoForThisUnit() {
            foreach (var player in GameManager.Instance.Game.Players) {
                if (player.IsCompetitivePlayer && player.TcpPlayerIndex > 0) {
                    var detectedUnit = player.GetDetectedUnitByUnitId(Id);
                    if (detectedUnit != null) {
                        detectedUnit.SetDirty(DirtyStatus.AttributesChanged);
                    }
                }
            }
        }
    }
}
