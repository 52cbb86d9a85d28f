using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    public partial class BaseUnit : BaseMovableObject
    {
        #region Debugging Helper Methods

        private void UpdateDamageReportPriorityAndMessage(BattleDamageReport report)
        {
            report.AttackeePriority = Priority.Normal;
            report.AttackerPriority = Priority.Normal;

            var targetPlatformId = report.TargetPlatformId;
            var target = GameManager.Instance.Game.GetUnitById(targetPlatformId);

            var attackerPlatformId = report.PlatformInflictingDamageId;
            var attacker = GameManager.Instance.Game.GetUnitById(attackerPlatformId);

            if (target == null || attacker == null)
            {
                return;
            }

            if (target.SupportsRole(Role.SEAD) || target.SupportsRole(Role.JAMMING))
            {
                report.AttackeePriority = Priority.Flash;
                report.AttackerPriority = Priority.Flash;
            }

            if (!report.IsTargetHit)
            {
                // Attacker missed - so low priority.
                report.AttackerPriority = Priority.Low;
                report.AttackeePriority = Priority.Low;
            }


            if (target.UnitClass.IsAircraft && !target.UnitClass.IsMissileOrTorpedo)
            {
                if (report.IsTargetPlatformDestroyed)
                {
                    report.AttackerPriority = Priority.Immediate;
                    report.AttackeePriority = Priority.Immediate;
                }
                else if (report.IsTargetHit)
                {
                    // default
                }
            }
            else if (target.UnitClass.IsMissileOrTorpedo)
            {
                // Low priority
                report.AttackerPriority = Priority.Low;
                report.AttackeePriority = Priority.Low;
                if (report.IsTargetPlatformDestroyed)
                {
                    // default
                }
                else if (report.IsTargetHit)
                {
                    // default
                }
            }
            else if (target.UnitClass.IsSubmarine || target.UnitClass.IsSurfaceShip)
            {
                if (report.IsTargetPlatformDestroyed)
                {
                    // default 
                }
                else if (report.IsTargetHit)
                {
                    // default 
                }
            }
            else if (target.UnitClass.IsLandbased)
            {
                if (report.IsTargetPlatformDestroyed)
                {
                    report.AttackeePriority = Priority.Flash;
                    report.AttackerPriority = Priority.Flash;
                }
                else if (report.IsTargetHit)
                {
                    report.AttackeePriority = Priority.Flash;
                }
            }
            else
            {
                if (report.IsTargetPlatformDestroyed || report.IsTargetHit)
                {
                    // default
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return $"[{Id}] {Name} ({UnitClass.UnitClassShortName})";
        }

        public virtual string ToShortString()
        {
            return ToString();
        }

        public virtual string ToLongString()
        {
            var pos = "(no position)";
            if (Position != null)
            {
                pos = Position.ToString();
            }
            else
            {
                if (CarriedByUnit != null)
                {
                    pos = "(carried by " + CarriedByUnit.Name + ")";
                }
            }

            var str = ToShortString() + $" at {pos}  Owner:{OwnerPlayer.Id}";
            var damagePercent = DamagePercent();

            if (TimeToLiveSec > 0)
            {
                var time = TimeSpan.FromSeconds(TimeToLiveSec);
                str += $"\nLifetime remaining: {time}";
            }
            if (damagePercent > 0)
            {
                str += $"\nDamage: {Math.Round((double)damagePercent)} %";
            }

            if (MaxRangeCruiseM > 0)
            {
                str += $"\nBingo fuel {BingoFuelPercent:F} %";
            }

            return str;
        }

        public void InflictDamageFromFires(double deltaGameTimeSec)
        {
            if (CarriedByUnit != null || Position == null || HitPoints < 1 || IsMarkedForDeletion)
            {
                return;
            }

            // Yes, a bit hardcoded, but can always be somewhat refactored later
            var dice = 10.0;

            if (FireLevel == FireLevel.NoFire)
            {
                return;
            }

            // Apply DC rolls depending on fireLevel
            if (FireLevel == FireLevel.Minor)
            {
                dice = 5.0;
            }
            else if (FireLevel == FireLevel.Major)
            {
                dice = 20.0;
            }
            else if (FireLevel == FireLevel.Huge)
            {
                dice = 35.0;
            }

            var damageHitpoints = 0.0;
            if (GameManager.Instance.ThrowDiceTime(deltaGameTimeSec, dice))
            {
                var maxDamage = (int)(UnitClass.MaxHitpoints * 0.05);
                damageHitpoints = GameManager.Instance.GetDamageHitpoints(maxDamage);

            }

            if (damageHitpoints > 0)
            {
                SetDirty(DirtyStatus.Low);
                HitPoints -= (int)damageHitpoints;
                SendDetectedUnitInfoForThisUnit();
                if (HitPoints < 0)
                {
                    HitPoints = 0;
                }
            }

            // Apply rolls also if super damaged already
            if (DamagePercent() > 60 && HitPoints > 0)
            {
                dice = 25.0;
                if (GameManager.Instance.ThrowDiceTime(deltaGameTimeSec, dice))
                {
                    damageHitpoints = GameManager.Instance.GetDamageHitpoints(25);
                    HitPoints -= (int)damageHitpoints;
                    SetDirty(DirtyStatus.Low);
                    SendDetectedUnitInfoForThisUnit();
                    if (HitPoints < 0)
                    {
                        HitPoints = 0;
                    }
                }
            }


            // "Racing the fires" - game mechanism that changes fire status up or down
            dice = 10.0;
            if (GameManager.Instance.ThrowDiceTime(deltaGameTimeSec, dice))
            {
                // Increase fire levels
                var newFireLevel = (int)FireLevel + 1;
                if (newFireLevel > (int)FireLevel.Huge)
                {
                    newFireLevel = (int)FireLevel.Huge;
                }

                if (newFireLevel != (int)FireLevel)
                {
                    SetDirty(DirtyStatus.Low);
                    FireLevel = (FireLevel)newFireLevel;
                }
            }
            else if (GameManager.Instance.ThrowDiceTime(deltaGameTimeSec, dice * 2))
            {
                // Lower fire levels
                var newFireLevel = (int)FireLevel - 1;
                if (newFireLevel < 0)
                {
                    newFireLevel = 0;
                }

                if (newFireLevel != (int)FireLevel)
                {
                    FireLevel = (FireLevel)newFireLevel;
                    SetDirty(DirtyStatus.Low);
                }
            }


            // Unit destroyed by fires?
            if (HitPoints <= 0)
            {
                IsMarkedForDeletion = true;

                // At least tell the owner that the unit is destroyed
                OwnerPlayer.Send(new GameStateInfo(GameStateInfoType.PlatformWasDestroyedByFire, Id));

                // Just fetch the last battle damage since it should be the one that inflicted the fire in the first place
                var damageReports = OwnerPlayer.BattleDamageReports.Where(b => b.TargetPlatformId == Id && b.IsTargetHit);
                if (damageReports.Any())
                {
                    var originalReport = damageReports.Last();
                    var clone = originalReport.Clone();
                    clone.CriticalDamageList = new List<CriticalDamage>();
                    clone.DamagePercent = (int)(damageHitpoints / UnitClass.MaxHitpoints * 100);
                    if (clone.DamagePercent > 100)
                    {
                        clone.DamagePercent = 100;
                    }

                    clone.GameTimeSec = GameManager.Instance.Game.GameWorldTimeSec;
                    clone.IsTargetPlatformDestroyed = true;

                    var player = GameManager.Instance.Game.GetPlayerById(clone.PlayerInflictingDamageId);
                    if (player != null)
                    {
                        player.BattleDamageReports.Add(clone);
                    }

                    if (clone.TargetPlatformRoles == null || clone.TargetPlatformRoles.Count == 0)
                    {
                        GameManager.Instance.Log.LogWarning("InflictDamagesFromFire: New BattleDamageReport has null or empty roles list for unit " + ToShortString());
                    }

                    // Also add battle damage to the owner player of this unit
                    OwnerPlayer.BattleDamageReports.Add(clone);
                }
                else
                {
                    GameManager.Instance.Log.LogError("InflictDamagesFromFire: Could not find old BattleDamageReports on unit " + ToString());
                }


                // Tell players what happened, if we have a detection
                foreach (var player in GameManager.Instance.Game.Players)
                {
                    if (player.Id != OwnerPlayer.Id)
                    {
                        var du = player.GetDetectedUnitByUnitId(Id);
                        if (du != null)
                        {
                            // Remove the detected unit from the enemy players (in case we are notified of its sudden destruction)
                            var report = new GameStateInfo(GameStateInfoType.RemoveDetectedUnitById, du.Id);
                            player.Send(report);
                        }
                        else
                        {
                            // Remove unit from game state of this enemy player (so that classification is not remembered from previous known image)
                            var removeUnit = new GameStateInfo();
                            removeUnit.InfoType = GameStateInfoType.RemoveDetectedUnitById;
                            removeUnit.UnitClassId = UnitClass.Id;
                            player.Send(removeUnit);
                        }
                    }
                }


                // Set dirty flag to force a new full update of this unit
                SetDirty(DirtyStatus.Low);

                // Unit destroyed - run follow-up handling
                UnitToBeDestroyed();
            }
        }

        public void UnitToBeDestroyed()
        {
            // 1) Execute triggers to modify TriggerState
            OwnerPlayer.ExecuteEventTriggers();

            // 2) Execute potential triggers that check what the enemy player has left
            if (OwnerPlayer.Enemies.Count > 0)
            {
                foreach (var enemy in OwnerPlayer.Enemies)
                {
                    enemy.ExecuteEventTriggers();
                }
            }


            // 3) Find a new home for aircraft launched from this unit
            if (this.AircraftHangar != null)
            {
                // This unit has a hangar - if it is destroyed, relocate the aircraft launched from it

                var unitsFromCarrier = OwnerPlayer.Units.Where(u => u.Position != null && u.LaunchedFromUnit != null && u.LaunchedFromUnit.Id == Id);
                foreach (var unit in unitsFromCarrier)
                {
                    // Check for carriers again
                    unit._hasCheckedForNearestCarrier = false; // hack
                    unit.SetHomeToNewCarrier();
                }
            }


            // 4) Remove unit from group since it's destroyed
            if (IsMarkedForDeletion && this.Group != null)
            {
                Group.RemoveUnit(this);
            }
        }

        /// <summary>
        ///     Return the max range in meters of the ready weapons with ammunition that can target the given domain.
        /// </summary>
        /// <returns></returns>
        public double GetMaxWeaponRangeM(DomainType domainType)
        {
            var validWeapons = Weapons.Where(w => w.CanTargetDomain(domainType) && w.AmmunitionRemaining > 0 && !w.WeaponClass.IsNotWeapon && w.ReadyInSec < 60);
            if (validWeapons.Any())
            {
                var maxRange = validWeapons.Max(w => w.WeaponClass.MaxWeaponRangeM);
                return maxRange;
            }

            return 0;
        }

        public int TotalHitpointsAttackTarget(DetectedUnit detectedUnit)
        {
            return Weapons.Where(weapon => weapon.ReadyInSec < 60 && weapon.IsOperational && weapon.CanTargetDetectedUnit(detectedUnit.RefersToUnit, false))
                .Sum(weapon => weapon.WeaponClass.DamageHitPoints * weapon.AmmunitionRemaining);
        }

        /// <summary>
        ///     Returns true if unit has any operational weapon that can target the detected unit
        /// </summary>
        /// <param name="detectedUnit"></param>
        /// <param name="ignoreNoAmmo"></param>
        /// <returns></returns>
        public bool CanTargetDetectedUnit(DetectedUnit detectedUnit, bool ignoreNoAmmo)
        {
            if (detectedUnit.RefersToUnit == null)
            {
                return false;
            }

            return Weapons.Any(weapon => weapon.ReadyInSec < 60 && weapon.IsOperational && weapon.CanTargetDetectedUnit(detectedUnit.RefersToUnit, ignoreNoAmmo));
        }

        /// <summary>
        /// Used for aircraft that can fire immediately when AAW for example
        /// </summary>
        /// <param name="detectedUnit"></param>
        /// <returns></returns>
        public bool CanImmediatelyFireOnTargetType(DetectedUnit detectedUnit)
        {
            // Gets the weapons within range first
            var weaponsInRange = Weapons.Where(weapon => weapon.IsReady && weapon.IsOperational && weapon.CanTargetDetectedUnit(detectedUnit.RefersToUnit, false))
                                        .Select(weapon => new { weapon, distanceM = MapHelper.CalculateDistance3DM(Position, detectedUnit.Position) })
                                        .Where(a => a.distanceM <= a.weapon.WeaponClass.MaxWeaponRangeM && a.distanceM >= a.weapon.WeaponClass.MinWeaponRangeM)
                                        .Select(a => a.weapon);

            if (UnitClass.IsAircraft)
            {
                // Is an aircraft - fires instantly because it can move where it wants to anyway
                return weaponsInRange.Any();
            }

            // Sub or ship that fires instantly - only if the weapon can point towards target from the ships current heading
            return weaponsInRange.Any(weapon => weapon.IsCoordinateInSectorRange(detectedUnit.Position.Coordinate));
        }

        /// <summary>
        /// Used for aircraft that can fire immediately when AAW for example and check the desired range to target for each weapon
        /// </summary>
        /// <param name="detectedUnit"></param>
        /// <returns></returns>
        public bool ShouldImmediatelyFireOnTargetType(DetectedUnit detectedUnit)
        {
            // Gets the weapons within range first
            var weaponsInRange = Weapons.Where(weapon => weapon.IsReady && weapon.IsOperational && weapon.CanTargetDetectedUnit(detectedUnit.RefersToUnit, false))
                                        .Select(weapon => new { weapon, distanceM = MapHelper.CalculateDistance3DM(Position, detectedUnit.Position) })
                                        .Where(a => a.distanceM <= a.weapon.CalculateDesiredWeaponDistanceToTargetM(detectedUnit)
                                                    && a.distanceM >= a.weapon.WeaponClass.MinWeaponRangeM)
                                        .Select(a => a.weapon);

            if (UnitClass.IsAircraft)
            {
                // Is an aircraft - fires instantly because it can move where it wants to anyway
                return weaponsInRange.Any();
            }

            // Sub or ship that fires instantly - only if the weapon can point towards target from the ships current heading
            return weaponsInRange.Any(weapon => weapon.IsCoordinateInSectorRange(detectedUnit.Position.Coordinate));
        }

        /// <summary>
        /// Only relevant for ships, subs
        /// </summary>
        protected void CheckForTerrainUpdates()
        {
            if (Position == null)
            {
                return;
            }

            var gameTimeSec = GameManager.Instance.Game.GameWorldTimeSec;

            if (gameTimeSec > _GameWorldTimeNextTerrainCheck)
            {
                _GameWorldTimeLastTerrainCheck = gameTimeSec;

                _GameWorldTimeNextTerrainCheck = gameTimeSec + GetTerrainRefreshIntervalSec();

                _TerrainHeightAtPosM = TerrainReader.GetHeightM(Position.Coordinate);

                if (ActualSpeedKph < 1 || !Position.HasBearing)
                {
                    _TerrainHeight10SecForwardM = _TerrainHeightAtPosM;
                    _TerrainHeight30SecForwardM = _TerrainHeightAtPosM;
                    return;
                }

                var distanceCoveredIn10Sec = (MapHelper.ToMperSecFromKph(ActualSpeedKph)) * 10;
                var pos1 = MapHelper.CalculateNewPosition2(Position.Coordinate, (double)Position.BearingDeg, distanceCoveredIn10Sec);
                _TerrainHeight10SecForwardM = TerrainReader.GetHeightM(pos1);

                var distanceCoveredIn30Sec = (MapHelper.ToMperSecFromKph(ActualSpeedKph)) * 30;
                var pos2 = MapHelper.CalculateNewPosition2(Position.Coordinate, (double)Position.BearingDeg, distanceCoveredIn30Sec);
                _TerrainHeight30SecForwardM = TerrainReader.GetHeightM(pos2);
            }
        }


        /// <summary>
        /// Only relevant for ships and subs
        /// </summary>
        protected int GetTerrainRefreshIntervalSec()
        {
            switch (DomainType)
            {
                case DomainType.Subsurface:
                    return 67;
                case DomainType.Air:
                    return 7; // not relevant for aircraft
                case DomainType.Surface:
                    return 67;
                case DomainType.Land:
                    return 999999; // not relevant
                default:
                    return 89;
            }
        }



        private List<CriticalDamage> InflictCriticalDamage(int hitPoints, bool isAntiRadiationWeapon)
        {
            var list = new List<CriticalDamage>();

            if (hitPoints < 1)
            {
                return list;
            }

            // Check damage done from single weapon ("hitPoints")
            var hitsPercentOfMaxHP = hitPoints / (double)UnitClass.MaxHitpoints * 100;
            if (hitsPercentOfMaxHP > 10)
            {
                // 25 % chance of fires
                if (GameManager.Instance.ThrowDice(25))
                {
                    var fireLevel = (int)FireLevel + 1;
                    if (GameManager.Instance.ThrowDice(25))
                    {
                        fireLevel++; // Increase fire more
                    }

                    if (fireLevel > 3)
                    {
                        fireLevel = 3;
                    }

                    FireLevel = (FireLevel)fireLevel;
                    var critical = new CriticalDamage();
                    critical.CriticalDamageComponentType = CriticalDamageType.Fire;
                    critical.FireLevel = FireLevel;
                    list.Add(critical);
                }

                var nextDamage = new CriticalDamage();
                // Weapon, sensor or aviation damage resulting in max 4 hours downtime
                var mins = GameManager.Instance.GetRandomNumber(240) + 1; // 1-240 mins
                var time = TimeSpan.FromMinutes(mins);

                if (isAntiRadiationWeapon)
                {
                    var radarSensors = Sensors.Where(r => r.SensorClass.SensorType == SensorType.Radar && r.ReadyInSec < 60);
                    var radar = radarSensors.FirstOrDefault();
                    if (radar != null)
                    {
                        nextDamage.ComponentId = radar.Id;
                        nextDamage.CriticalDamageComponentType = CriticalDamageType.Sensor;
                        SetDirty(DirtyStatus.Low);
                        radar.ReadyInSec = mins * 60;
                        nextDamage.ReadyInSec = time.TotalSeconds;
                        list.Add(nextDamage);
                    }
                }
                else
                {
                    if (GameManager.Instance.ThrowDice(50) && _components.Count > 0)
                    {
                        var randomIndex = GameManager.Instance.GetRandomNumber(_components.Count);

                        // Get random weapon or component and mark it as damaged up to 4 hours
                        var component = _components.ElementAt(randomIndex).Value;

                        if (component != null && component.ReadyInSec < 60)
                        {
                            component.ReadyInSec = mins * 60;

                            if (component is BaseWeapon)
                            {
                                nextDamage.ComponentId = component.Id;
                                SetDirty(DirtyStatus.Low);
                                nextDamage.CriticalDamageComponentType = CriticalDamageType.Weapon;
                                nextDamage.ReadyInSec = time.TotalSeconds;
                            }
                            else if (component is BaseSensor)
                            {
                                var sensor = component as BaseSensor;
                                if (sensor != null)
                                {
                                    sensor.IsDamaged = true; // Also used by the client

                                    nextDamage.ComponentId = component.Id;
                                    SetDirty(DirtyStatus.Low);
                                    if (sensor.SensorClass.SensorType == SensorType.FIRE_CONTROL)
                                    {
                                        // Fire control sensors stay available
                                        component.ReadyInSec = 0;
                                        nextDamage.ComponentId = string.Empty; // Not to be displayed by client
                                    }
                                    else
                                    {
                                        nextDamage.CriticalDamageComponentType = CriticalDamageType.Sensor;
                                        nextDamage.ReadyInSec = component.ReadyInSec;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(nextDamage.ComponentId))
                            {
                                list.Add(nextDamage);
                            }
                        }
                    }
                    else
                    {
                        // Critical damage on aviation module
                        if (AircraftHangar != null && GameManager.Instance.ThrowDice(50) && hitsPercentOfMaxHP > 10 &&
                            DamagePercent() > 30)
                        {
                            // Total downtime for aviation
                            nextDamage.ReadyInSec = time.TotalSeconds;
                            nextDamage.CriticalDamageComponentType = CriticalDamageType.Hangar;
                            list.Add(nextDamage);
                        }
                    }
                }
            }

            return list;
        }


        #region Fuel calculation

        /// <summary>
        ///     Called by engine only, when the unit has moved.
        /// </summary>
        /// <param name="distanceMeters"></param>
        /// <param name="elapsedTimeSec"></param>
        public void UpdateFuelDistanceCovered(double distanceMeters, double elapsedTimeSec)
        {
            FuelDistanceCoveredSinceRefuelM = GetFuelDistanceCovered(distanceMeters, elapsedTimeSec);
            CheckForBingoFuel();
        }

        /// <summary>
        ///     Used also for prediction of fuel remaining (when path is suggested from player and not yet travelled).
        /// </summary>
        /// <param name="distanceMeters"></param>
        /// <param name="elapsedTimeSec"></param>
        /// <returns></returns>
        private double GetFuelDistanceCovered(double distanceMeters, double elapsedTimeSec)
        {
            if (distanceMeters <= 0 || elapsedTimeSec <= 0)
            {
                return FuelDistanceCoveredSinceRefuelM;
            }

            double fuelDistanceCoveredM = distanceMeters;

            if (UnitClass.IsAircraft && ActualSpeedKph < 10)
            {
                // Hovering aircraft uses fuel as if flying at cruise speed
                var cruiseSpeedMs = UnitClass.CruiseSpeedKph * 0.277777778;
                fuelDistanceCoveredM = cruiseSpeedMs * elapsedTimeSec;
            }
            else if (ActualSpeedKph > UnitClass.CruiseSpeedKph && !UnitClass.IsMissileOrTorpedo)
            {
                // Full speed decreases economy
                fuelDistanceCoveredM *= GetFuelEnduranceModifier();
            }

            return FuelDistanceCoveredSinceRefuelM + fuelDistanceCoveredM;
        }

        #endregion
    }
}
