/*
 * Runs a unit's per-tick upkeep, its sensor sweeps, its component registry, aircraft launches from
 * its hangar and formation assignment, and builds snapshot info objects for it. Tick counts down
 * the unit's timers and ticks every registered component. SensorSweep(delta) throttles the
 * parameterless sweep, which tries each other player's units through AttemptDetectUnit and the
 * unit's ready sensors. RegisterComponent and UnregisterComponent keep the component dictionary
 * and the sensor and weapon lists in step. LaunchAircraft moves ready carried aircraft into a
 * group, and aircraft it cannot launch yet are queued as LaunchAircraftOrder for a later call.
 */
#define LOG_WARNING
#define LOG_ERROR

using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Components;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    public partial class BaseUnit : BaseMovableObject
    {
        #region Methods

        /// <summary>
        /// Returns true if the unit or any of its waypoints holds an engagement order.
        /// </summary>
        public virtual bool HasAnyEngagementOrders()
        {
            // Any exception thrown while walking the orders or waypoints is caught below, so the
            // method returns false instead of propagating it.
            try
            {
                // Be sure to default to false if anything goes wrong.

                IEnumerable<BaseOrder> ordersMainUnit = Orders.Where(o => o is EngagementOrder);

                // The unit's own orders are checked first, and the waypoints are only examined
                // when none of them is an engagement order.
                if (ordersMainUnit.Any()) { return true; }

                if (MovementOrder != null)
                {
                    // Skips waypoints whose Orders is null and maps each remaining waypoint to its
                    // engagement orders. Any stops at the first waypoint holding at least one.
                    return MovementOrder.GetWaypoints()
                                        .Where(wp => wp.Orders != null)
                                        .Select(wp => wp.Orders
                                                           .Where(o => o is EngagementOrder))
                                        .Any(engWpOrders => engWpOrders.Any());
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds up the straight-line legs from the unit's current coordinate through each waypoint
        /// from GetWaypoints, in order, at the current actual speed, and stores the total in
        /// EtaAllWaypoints.
        /// </summary>
        public virtual void ReCalculateEta()
        {
            // A missing position, a formation movement order, an empty waypoint list or no active
            // waypoint all reset the ETA to zero.
            if (Position == null || MovementOrder == null ||
                MovementOrder is MovementFormationOrder ||
                MovementOrder.CountWaypoints == 0 || GetActiveWaypoint() == null)
            {
                EtaAllWaypoints = TimeSpan.Zero;
                return;
            }

            // A zero or negative speed would make the legs below infinite or negative, so the ETA
            // is zeroed instead.
            if (ActualSpeedKph <= 0)
            {
                EtaAllWaypoints = TimeSpan.Zero;
                return;
            }

            double totalSec = 0;
            Coordinate previousWpPosition = Position.Coordinate;

            // Null waypoints and waypoints without a position are skipped, so the next leg is
            // measured from the last valid point.
            var wps = MovementOrder.GetWaypoints().Where(w => w != null && w.Position != null);

            // 0.277777778 is 1000/3600, which converts km/h to m/s, e.g. 36 km/h becomes 10 m/s.
            double speedMs = ActualSpeedKph * 0.277777778;

            foreach (Waypoint wp in wps)
            {
                // Example at 10 m/s with legs of 5000 m and then 3000 m: 500 s + 300 s gives an
                // ETA of 800 s.
                double distance = MapHelper.CalculateDistanceM(previousWpPosition, wp.Position.Coordinate);
                totalSec += distance / speedMs;
                previousWpPosition = wp.Position.Coordinate;
            }

            // A NaN distance makes the whole sum NaN, and TimeSpan.FromSeconds throws on NaN, so
            // that case falls back to zero.
            EtaAllWaypoints = !double.IsNaN(totalSec) ? TimeSpan.FromSeconds(totalSec) : TimeSpan.Zero;
        }

        /// <summary>
        /// Advances the unit by one game-time step. It ticks the components, applies fire damage,
        /// then counts down three timers, clamping each one to zero when it crosses it.
        /// </summary>
        public virtual void Tick(double deltaGameTimeSec)
        {
            // A zero step does nothing at all, not even fire damage.
            if (deltaGameTimeSec == 0) { return; }

            foreach (BaseComponent component in _components.Values)
            {
                component.Tick(deltaGameTimeSec);
            }

            InflictDamageFromFires(deltaGameTimeSec);

            // Only a positive value counts down, so zero means no timer is running. Example: 5 s
            // left with a 7 s step gives -2, which is clamped to 0.
            if (ExtraOrdinaryNoiseModifyerRemoveInSec > 0)
            {
                ExtraOrdinaryNoiseModifyerRemoveInSec -= deltaGameTimeSec;

                if (ExtraOrdinaryNoiseModifyerRemoveInSec <= 0) { ExtraOrdinaryNoiseModifyerRemoveInSec = 0; }
            }

            // A positive TimeToLiveSec is a lifetime. When it runs out, the unit's hit points are
            // zeroed, it is marked for deletion and it is flagged dirty. Units left at zero never
            // expire this way.
            if (TimeToLiveSec > 0)
            {
                TimeToLiveSec -= deltaGameTimeSec;

                if (TimeToLiveSec <= 0)
                {
                    TimeToLiveSec = 0;
                    HitPoints = 0;
                    IsMarkedForDeletion = true;
                    SetDirty(DirtyStatus.IsDirty);
                }
            }

            // When readiness reaches zero the unit is flagged dirty. If it is carried, the owner
            // also gets AirUnitIsReady with the carrier's Id as SecondaryId, and the carrier is
            // flagged dirty as well.
            if (ReadyInSec > 0)
            {
                ReadyInSec -= deltaGameTimeSec;

                if (ReadyInSec <= 0)
                {
                    ReadyInSec = 0;

                    SetDirty(DirtyStatus.IsDirty);

                    if (CarriedByUnit != null)
                    {
                        GameStateInfo gsi = new GameStateInfo(GameStateInfoType.AirUnitIsReady, Id);
                        gsi.SecondaryId = CarriedByUnit.Id;
                        OwnerPlayer.Send(gsi);
                        CarriedByUnit.SetDirty(DirtyStatus.IsDirty);
                    }
                }
            }
        }

        /// <summary>
        /// The first call finds the accumulator null and seeds it to 10, so it sweeps at once.
        /// After that a sweep runs once accumulated time reaches 10 s, and the accumulator is reset
        /// to 0, which drops any overshoot. With 4 s steps, sweeps happen on call 1 and on call 4,
        /// when the total is 12.
        /// </summary>
        public void SensorSweep(double deltaGameTimeSec)
        {
            if (_GameWorldTimeSinceLastSweepSec == null) { _GameWorldTimeSinceLastSweepSec = 10; }
            else { _GameWorldTimeSinceLastSweepSec += deltaGameTimeSec; }

            if (_GameWorldTimeSinceLastSweepSec >= 10)
            {
                SensorSweep();
                _GameWorldTimeSinceLastSweepSec = 0;
            }
        }

        /// <summary>
        /// Returns true if something was 'detected'.
        /// </summary>
        public virtual bool SensorSweep()
        {
            // After a detection, the remaining enemy units are still tried, and success only
            // records whether any attempt returned true.
            bool success = false;

            // Units that are deleted, carried or unplaced never sweep.
            if (IsMarkedForDeletion || CarriedByUnit != null || Position == null) { return false; }

            // Every player other than the owner is treated as hostile here.
            foreach (Player player in GameManager.Instance.Game.Players)
            {
                if (player.Id == OwnerPlayer.Id) { continue; }

                foreach (BaseUnit enemyUnit in player.Units)
                {
                    // Units that are not operational, are carried, are unplaced or are deleted are
                    // skipped. So are classes flagged as always visible, since they need no
                    // detection.
                    if (!enemyUnit.IsOperational || enemyUnit.CarriedByUnit != null ||
                        enemyUnit.Position == null || enemyUnit.IsMarkedForDeletion ||
                        enemyUnit.UnitClass.IsAlwaysVisibleForEnemy)
                    {
                        continue;
                    }

                    if (AttemptDetectUnit(enemyUnit)) { success = true; }
                }
            }

            return success;
        }

        /// <summary>
        /// Return true when a detection is made
        /// </summary>
        protected virtual bool AttemptDetectUnit(BaseUnit unit)
        {
            bool retval = false;

            double distance;
            // The range check runs before any sensor is asked. A target beyond
            // MaxSensorDetectionDistanceM fails at once, and the computed distance is handed to
            // each sensor so it is not measured again.
            if (!MapHelper.IsDistanceShorterThan(Position, unit.Position, MaxSensorDetectionDistanceM, out distance))
            {
                return false;
            }

            foreach (BaseSensor sensor in Sensors)
            {
                // The loop does not stop at the first success, so every ready, operational sensor
                // makes its own attempt.
                if (!sensor.IsReady || !sensor.IsOperational) { continue; }

                if (sensor.AttemptDetectUnit(unit, distance)) { retval = true; }
            }
            return retval;
        }

        /// <summary>
        /// A null component or an empty name is ignored. The dictionary is keyed by component.Id,
        /// and Dictionary.Add throws on a duplicate Id before the name, owner or typed lists are
        /// touched.
        /// </summary>
        public virtual void RegisterComponent(BaseComponent component, string name)
        {
            if (component == null || String.IsNullOrEmpty(name)) return;

            _components.Add(component.Id, component);

            component.Name = name;
            component.OwnerUnit = this;

            // Sensors and weapons also go into typed lists, and UnregisterComponent removes them
            // using the same type test.
            if (component is BaseSensor)
            {
                _Sensors.Add(component as BaseSensor);
            }
            else if (component is BaseWeapon)
            {
                _Weapons.Add(component as BaseWeapon);
            }
        }

        /// <summary>
        /// Lookup is by component Id, and an unknown Id is ignored.
        /// </summary>
        public virtual void UnregisterComponent(string id)
        {
            if (_components.ContainsKey(id))
            {
                BaseComponent component = _components[id];

                if (component is BaseSensor)
                {
                    _Sensors.Remove(component as BaseSensor);
                }
                else if (component is BaseWeapon)
                {
                    _Weapons.Remove(component as BaseWeapon);
                }

                _components.Remove(id);
            }
        }

        public virtual BaseComponent GetComponent(string name)
        {
            try
            {
                // The argument is used as the dictionary key, and RegisterComponent sets that key
                // to component.Id. A missing or null key throws, which is caught below and returns
                // null.
                return _components[name];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public virtual AircraftUnit AddCarriedUnit(string unitClassId)
        {
            // Returns null when there is no hangar or the class can carry no units at all.
            if (AircraftHangar == null || UnitClass.MaxCarriedUnitsTotal == 0) { return null; }

            GameData gameData = GameManager.Instance.GameData;

            // The result of CreateUnit is cast directly, so the unit class must produce an
            // AircraftUnit.
            AircraftUnit newAircraft = (AircraftUnit)gameData.CreateUnit(OwnerPlayer, (Group)null, unitClassId, string.Empty, (Position)null, true, false);

            // A carried aircraft has CarriedByUnit set and no position. Tick, SensorSweep and
            // LaunchAircraft all test these two fields.
            newAircraft.CarriedByUnit = this;
            newAircraft.Position = null;
            SetDirty(DirtyStatus.IsDirty);
            AircraftHangar.Aircraft.Add(newAircraft);

            return newAircraft;
        }

        /// <summary>
        /// Launches aircraft carried by this unit into a group. If the hangar is not ready yet,
        /// the launch is queued as an order.
        /// </summary>
        /// <param name="orders">
        /// Orders handed to the group's main unit once launched. May be null.
        /// </param>
        public virtual bool LaunchAircraft(List<AircraftUnit> listUnits, string groupId, string groupName,
                                        List<BaseOrder> orders, string tag)
        {
            // An unready carrier always fails. It only logs and sends GameActionFailed when the
            // wait is over 100 s; shorter waits fail silently.
            if (!IsReady)
            {
                if (ReadyInSec > 100)
                {
                    TimeSpan ts = TimeSpan.FromSeconds(ReadyInSec);
                    GameManager.Instance.Log.LogWarning(string.Format("LaunchAircraft: {0} could not launch aircraft. Unit ready in {1}.",
                                                                ToShortString(), ts.ToString()));

                    OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.GameActionFailed, Id));
                }
                return false;
            }

            Group expandingGroup;

            // An empty groupId makes a new group. An Id with no matching group falls back to a new
            // group with a warning.
            if (string.IsNullOrEmpty(groupId))
            {
                expandingGroup = new Group();
            }
            else
            {
                expandingGroup = OwnerPlayer.GetGroupById(groupId);

                if (expandingGroup == null)
                {
                    GameManager.Instance.Log.LogWarning("LaunchAircraft: No group found for Id=" + groupId + ". New group created.");
                    expandingGroup = new Group();
                }
            }

            if (AircraftHangar == null)
            {
                GameManager.Instance.Log.LogWarning("LaunchAircraft: Unit " + ToShortString() + " has no AircraftHangar.");
                return false;
            }

            // If the hangar is busy for more than 60 s the call fails. Otherwise the whole request
            // is queued as a LaunchAircraftOrder on this unit and true is returned even though
            // nothing has launched yet. For example, 45 s is queued and 90 s fails.
            if (!AircraftHangar.IsReady)
            {
                if (AircraftHangar.ReadyInSec > 60)
                {
                    OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.GameActionFailed, Id));

                    TimeSpan ts = TimeSpan.FromSeconds(AircraftHangar.ReadyInSec);
                    GameManager.Instance.Log.LogWarning(string.Format("LaunchAircraft: {0} could not launch aircraft. Hangar and/or runway ready in {1}.",
                                                                ToShortString(), ts.ToString()));
                    return false;
                }

                // Queue this one up.
                LaunchAircraftOrder order = new LaunchAircraftOrder(OwnerPlayer);

                foreach (AircraftUnit aircraft in listUnits)
                {
                    order.UnitList.Add(aircraft);
                }

                order.GroupId = expandingGroup.Id;
                if (orders != null) { order.Orders = orders; }
                Orders.Enqueue(order);

                return true;
            }

            double fatigueActionExceededRiskPercent = 0;

            int maxToLaunch = UnitClass.MaxSimultanousTakeoffs;

            // A sea state above 6 aborts the whole launch. Exactly 6 gives each launched aircraft
            // a 25% crash roll below.
            if (GetEffectiveSeaState() > 6)
            {
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitFailedToTakeOff, Id));
                return false;
            }
            else if (GetEffectiveSeaState() == 6)
            {
                fatigueActionExceededRiskPercent = 25;
            }

            int count = 0;

            DetectedUnit targetDetectedUnit = null;

            // If several engagement orders are passed, the last one's target is the one given to
            // every launched aircraft.
            if (orders != null && orders.Count() > 0)
            {
                foreach (BaseOrder order in orders)
                {
                    if (order is EngagementOrder)
                    {
                        EngagementOrder eOrder = order as EngagementOrder;

                        if (eOrder != null)
                        {
                            targetDetectedUnit = eOrder.TargetDetectedUnit;
                        }
                    }
                }
            }

            foreach (AircraftUnit aircraft in listUnits)
            {
                // Only aircraft that are ready and carried by this unit launch. Others are logged
                // and skipped, and if still carried they are queued again after the loop.
                if (aircraft.IsReady && aircraft.CarriedByUnit == this)
                {
                    MakeExtraordinaryNoise(200, 20);
                    AircraftHangar.Aircraft.Remove(aircraft);
                    aircraft.SetActualSpeed(aircraft.UnitClass.CruiseSpeedKph);

                    aircraft._GameWorldTimeNextTerrainCheck = -1;

                    // The carrier's position is cloned, then raised by 20% of the carrier's
                    // HeightM. For example, a carrier at 0 m with HeightM 50 puts the aircraft at
                    // 10 m.
                    aircraft.Position = Position.Clone();
                    aircraft.Position.HeightOverSeaLevelM = Position.HeightOverSeaLevelM + (UnitClass.HeightM * 0.20);

                    // On a surface carrier with a bearing, aircraft of UnitType Aircraft start
                    // behind it. The heading is reversed by adding π radians and offset by a third
                    // of the length, so a 90° heading and 300 m length puts it 100 m toward 270°.
                    if (DomainType == DomainType.Surface &&
                        aircraft.UnitClass.UnitType == UnitType.Aircraft && Position.HasBearing)
                    {
                        double newBearing = (double)Position.BearingDeg.Value;
                        newBearing = MapHelper.ToDegreeBearing(MapHelper.ToRadian(newBearing) + Math.PI);

                        double distanceM = UnitClass.LengthM / 3;

                        Coordinate coordinate = MapHelper.CalculateNewPosition2(Position.Coordinate, newBearing, distanceM);
                        aircraft.Position.Coordinate = coordinate.Clone();
                    }

                    // Clearing CarriedByUnit is what takes the aircraft out of the carried state
                    // that Tick and SensorSweep test.
                    aircraft.CarriedByUnit = null;
                    aircraft.WeaponOrders = OwnerPlayer.DefaultWeaponOrders;
                    aircraft.LaunchedFromUnit = this;
                    aircraft.MissionType = MissionType.None;
                    if (targetDetectedUnit != null)
                    {
                        aircraft.MissionType = MissionType.WorkingMission;
                        aircraft.TargetDetectedUnit = targetDetectedUnit;
                    }

                    // Launched units that are not of UnitType Aircraft get one non-recurring
                    // waypoint 1500 m ahead along the carrier's bearing. A subsurface one gets
                    // that waypoint at a height of 100 m.
                    if (aircraft.UnitClass.UnitType != UnitType.Aircraft)
                    {
                        Waypoint wpTemp = new Waypoint(aircraft.Position.Offset(new PositionOffset(Position.BearingDeg.Value,
                                                                                            1500)));
                        wpTemp.IsNotRecurring = true;

                        if (aircraft.DomainType == DomainType.Subsurface)
                        {
                            wpTemp.Position.HeightOverSeaLevelM = 100.0;
                        }
                        aircraft.MovementOrder.AddWaypoint(wpTemp);
                    }
                    
                    aircraft.UserDefinedElevation = HeightDepthPoints.Airborne;

                    // A crashed aircraft is marked for deletion and reported, but it still joins
                    // the group and counts toward the launch limit.
                    if (fatigueActionExceededRiskPercent > 0 && GameManager.Instance.ThrowDice(fatigueActionExceededRiskPercent))
                    {
                        GameStateInfo gsi = new GameStateInfo(GameStateInfoType.EmbarkedAirUnitHasCrashed, aircraft.Id, Id);
                        gsi.SecondaryId = Id;
                        OwnerPlayer.Send(gsi);
                        aircraft.IsMarkedForDeletion = true;
                    }
                    else
                    {
                        aircraft.SetDirty(DirtyStatus.IsDirtyNew);
                        OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.AirUnitTakenOff, aircraft.Id, Id)
                                                              {
                                                                  UnitClassId = aircraft.UnitClass.Id,
                                                                  BearingDeg = (double)aircraft.Position.BearingDeg.Value
                                                              });
                    }

                    expandingGroup.AddUnit(aircraft);

                    // The group's main unit receives the tag and all the passed orders. An
                    // engagement order sets a working mission and, when a target is given, the
                    // mission target type.
                    if (aircraft.Id == expandingGroup.MainUnit.Id)
                    {
                        if (!string.IsNullOrEmpty(tag))
                        {
                            aircraft.Tag = tag;
                            expandingGroup.Tag = tag;
                        }

                        if (orders != null && orders.Count() > 0)
                        {
                            foreach (BaseOrder o in orders)
                            {
                                if (o is EngagementOrder)
                                {
                                    aircraft.MissionType = MissionType.WorkingMission;
                                    EngagementOrder eo = o as EngagementOrder;
                                    if (eo != null && eo.TargetDetectedUnit != null)
                                    {
                                        aircraft.MissionTargetType = GetMissionTargetTypeFromDetectedUnit(eo.TargetDetectedUnit);
                                    }
                                }
                                aircraft.Orders.Enqueue(o);
                            }
                        }
                    }
                    else
                    {
                        // Other members trigger a formation reassignment across the group, and
                        // then they get their own formation movement order.
                        if (expandingGroup != null)
                        {
                            expandingGroup.AutoAssignUnitsToFormation();
                        }
                        aircraft.SetUnitFormationOrder();
                    }

                    // Next unit ready to launch no sooner than 60+ sec.
                    AircraftHangar.ReadyInSec = 60;

                    count++;

                    // The loop only breaks when the cap is reached and more aircraft remain. With
                    // a cap of 2 and 5 aircraft, 2 launch and 3 are left for the queue below.
                    if (count >= maxToLaunch && listUnits.Count > count)
                    {
                        break;
                    }
                }
                else
                {
                    GameManager.Instance.Log.LogWarning("BaseUnit.LaunchAircraft: could not launch aircraft " +
                                                  aircraft.ToString() + " from " + Name);
                }
            }

            // Aircraft not launched into the group are queued for a later launch into it.
            List<AircraftUnit> listDifferentGroup = listUnits.Where(aircraft => aircraft.Group != expandingGroup).ToList();

            // Only aircraft still carried are queued, so crashed ones, which joined the group, are
            // never queued. The order goes to the carrier of the last such aircraft, or to this
            // unit when the list gives none.
            if (listDifferentGroup.Count > 0)
            {
                BaseUnit proxyLaunchedFromUnit = this;

                LaunchAircraftOrder order = new LaunchAircraftOrder(OwnerPlayer);

                foreach (AircraftUnit differentGroupAircraft in listDifferentGroup)
                {
                    if (differentGroupAircraft.CarriedByUnit != null)
                    {
                        proxyLaunchedFromUnit = differentGroupAircraft.CarriedByUnit;
                        order.UnitList.Add(differentGroupAircraft);
                    }
                }
                if (order.UnitList.Count > 0)
                {
                    order.GroupId = expandingGroup.Id;
                    proxyLaunchedFromUnit.Orders.Enqueue(order);
                }
            }

            // A passed name overwrites the name of an existing group too. An empty name becomes
            // this unit's name followed by " aircraft group".
            expandingGroup.Name = groupName;

            if (string.IsNullOrEmpty(expandingGroup.Name))
            {
                expandingGroup.Name = Name + " aircraft group";
            }

            if (expandingGroup.Units.Count == 0)
            {
                GameManager.Instance.Log.LogWarning("BaseUnit.LaunchAircraft: could not launch any aircraft from " +
                                              Name);
            }
            else
            {
                SetDirty(DirtyStatus.IsDirty);

                if (expandingGroup.Units.Count > 1)
                {
                    expandingGroup.AutoAssignUnitsToFormation();
                }
            }

            // The result is taken before RemoveIfSingleUnit runs, so launching a single aircraft
            // still returns true.
            bool retval = expandingGroup.Units.Count > 0;

            expandingGroup.RemoveIfSingleUnit(); // don't save unintended groups

            return retval;
        }

        /// <summary>
        /// Note, parameters may be null
        /// </summary>
        public virtual void SetNewGroupFormation(Formation formation)
        {
            // A unit with no group only logs an error. A null formation clears the group's
            // formation; otherwise positions are reassigned and every other member gets a new
            // formation order. The group is flagged dirty in both cases.
            if (Group == null)
            {
                GameManager.Instance.Log.LogError(String.Format("{0} is not part of a group and thus has no formation.", ToShortString()));
                return;
            }

            if (formation == null)
            {
                Group.Formation = null;
            }
            else
            {
                Group.Formation = formation;
                Group.AutoAssignUnitsToFormation();

                foreach (BaseUnit unit in Group.Units)
                {
                    // Group Main Unit keeps the group position
                    if (unit.Id != Group.MainUnit.Id)
                    {
                        unit.SetUnitFormationOrder();
                    }
                    unit.SetDirty(DirtyStatus.IsDirty);
                }
            }
            Group.DirtySetting = DirtyStatus.IsDirty;
        }

        /// <summary>
        /// This replaces MovementOrder outright, so any waypoint movement order is lost. Speed is
        /// taken from the group speed for UserDefinedSpeed. Nothing changes if no formation
        /// position is found.
        /// </summary>
        public virtual void SetUnitFormationOrder()
        {
            // Only for group members, but not the main unit (group 'anchor', if any)
            if (!IsInGroupWithOthers() || IsGroupMainUnit()) { return; }

            FormationPosition formationPosition = GetFormationPosition();

            if (formationPosition == null)
            {
                return;
            }

            ActualSpeedKph = GetGroupSpeedFromSpeedType(UserDefinedSpeed);

            MovementFormationOrder order = new MovementFormationOrder(Group.MainUnit, formationPosition.PositionOffset);

            MovementOrder = order;

            if (Group != null) { Group.CheckIfGroupIsStaging(); }
        }

        /// <summary>
        /// Returns null for solo units, for the main unit, for an unresolved group (which is logged
        /// with its GroupId) and for a group without a formation. Otherwise the position is looked
        /// up by FormationPositionId.
        /// </summary>
        public FormationPosition GetFormationPosition()
        {
            if (!IsInGroupWithOthers() || IsGroupMainUnit()) { return null; }

            if (Group == null)
            {
                GameManager.Instance.Log.LogError(String.Format("Unit {0} fails to find group Id {1}",
                                                            ToShortString(), GroupId));
                return null;
            }

            if (Group.Formation != null)
            {
                return Group.Formation.GetFormationPositionById(FormationPositionId);
            }

            return null;
        }

        public virtual PositionInfo GetPositionInfo()
        {
            // An unplaced unit, such as a carried one, yields null.
            if (Position == null) { return null; }

            PositionInfo posInfo = Position.GetPositionInfo();

            posInfo.UnitId = Id;

            // The cast truncates, e.g. 29.9 becomes 29.
            posInfo.BingoFuelPercent = (int)BingoFuelPercent;

            // FuelDistanceRemainingM is only filled in when the cruise range is a positive number;
            // otherwise it keeps PositionInfo's default.
            if (!Double.IsNaN(MaxRangeCruiseM) && MaxRangeCruiseM > 0)
            {
                posInfo.FuelDistanceRemainingM = (float)FuelDistanceRemainingM;
            }

            posInfo.IsDetection = false;

            posInfo.ActualSpeedKph = (float)ActualSpeedKph;

            posInfo.EtaCurrentWaypointSec = (float)EtaCurrentWaypoint.TotalSeconds;

            posInfo.EtaAllWaypointsSec = (float)EtaAllWaypoints.TotalSeconds;

            posInfo.IsAtFormationPosition = IsAtFormationPositionFlag;

            return posInfo;
        }

        /// <summary>
        /// Builds the hangar view of one unit. CarriedByUnitId is only set while the unit is
        /// carried.
        /// </summary>
        public virtual CarriedUnitInfo GetCarriedUnitInfo()
        {
            CarriedUnitInfo cui = new CarriedUnitInfo();

            if (CarriedByUnit != null)
            {
                cui.CarriedByUnitId = CarriedByUnit.Id;
            }

            cui.Id = Id;

            cui.DamagePercent = DamagePercent();

            cui.ReadyInSec = ReadyInSec;

            cui.UnitClassId = UnitClass.Id;

            cui.UnitName = Name;

            cui.CurrentWeaponLoadName = CurrentWeaponLoadName;

            // The operating range is half the cruise distance, e.g. 2,000,000 m gives 1,000,000 m.
            // Both stay unset for a NaN or non-positive range.
            if (!Double.IsNaN(MaxRangeCruiseM) && MaxRangeCruiseM > 0)
            {
                cui.MaxOperatingDistanceM = MaxRangeCruiseM;
                cui.MaxOperatingRangeM = cui.MaxOperatingDistanceM / 2;
            }

            foreach (Role role in RoleList)
            {
                cui.RoleList.Add(role);
            }

            // Only loads that CanChangeToWeaponLoad accepts, with false as its second argument,
            // are listed as available.
            foreach (UnitClassWeaponLoads ucwl in UnitClass.WeaponLoads)
            {
                if (CanChangeToWeaponLoad(ucwl, false))
                {
                    cui.AvailableWeaponLoads.Add(ucwl.Name);
                }
            }

            cui.UnitSubType = GetUnitSubType();

            return cui;
        }

        #endregion
    }
}
