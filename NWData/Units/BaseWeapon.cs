using System;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.Components;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A weapon (or special equipment) of a unit. A weapon that spawns units on firing launches
    /// missiles, torpedoes, mines or sonobuoys; any other hits its target directly, each round
    /// with the class's hit chance.
    /// </summary>
    public class BaseWeapon : BaseComponent
    {
        #region Properties

        public WeaponClass WeaponClass { get; set; }

        public Player OwnerPlayer { get; set; }

        public int AmmunitionRemaining { get; set; }

        public int MaxAmmunition { get; set; }

        public bool IsPrimaryWeapon { get; set; }

        public double LastFiredGameWorldTimeSec { get; set; }

        /// <summary>Where a fixed mount points, relative to the unit's heading.</summary>
        public double WeaponBearingDeg { get; set; }

        #endregion

        #region Targeting

        public bool CanTargetDomain(DomainType domainType)
        {
            switch (domainType)
            {
                case DomainType.Air:
                    return WeaponClass.CanTargetAir;
                case DomainType.Surface:
                    return WeaponClass.CanTargetSurface;
                case DomainType.Subsurface:
                    return WeaponClass.CanTargetSubmarine;
                case DomainType.Land:
                    return WeaponClass.CanTargetLand;
            }
            return false;
        }

        public bool CanTargetDetectedUnit(BaseUnit unit, bool ignoreNoAmmo)
        {
            return unit != null && !WeaponClass.IsNotWeapon && unit.UnitClass.CanBeTargeted &&
                   CanTargetDomain(unit.DomainType) && (ignoreNoAmmo || AmmunitionRemaining > 0);
        }

        /// <summary>True when the coordinate is within the weapon's range and the arc its mount covers.</summary>
        public bool IsCoordinateInSectorRange(Coordinate coordinate)
        {
            if (OwnerUnit == null || OwnerUnit.Position == null)
            {
                return false;
            }
            if (MapHelper.CalculateDistanceM(OwnerUnit.Position.Coordinate, coordinate) > WeaponClass.MaxWeaponRangeM)
            {
                return false;
            }
            if (WeaponClass.WeaponBearingRangeDeg <= 0 || WeaponClass.WeaponBearingRangeDeg >= 360)
            {
                return true;
            }
            double mountBearingDeg = (OwnerUnit.ActualBearingDeg ?? 0) + WeaponBearingDeg;
            double offDeg = Math.Abs(MapHelper.CalculateBearingDegrees(OwnerUnit.Position.Coordinate, coordinate) - mountBearingDeg) % 360;
            if (offDeg > 180)
            {
                offDeg = 360 - offDeg;
            }
            return offDeg <= WeaponClass.WeaponBearingRangeDeg / 2;
        }

        /// <summary>The distance to fire from: the effective range, within the weapon's limits.</summary>
        public double CalculateDesiredWeaponDistanceToTargetM(DetectedUnit detectedUnit)
        {
            double distanceM = WeaponClass.EffectiveWeaponRangeM > 0 ? WeaponClass.EffectiveWeaponRangeM : WeaponClass.MaxWeaponRangeM * 0.8;
            return MapHelper.Clamp(distanceM, WeaponClass.MinWeaponRangeM, WeaponClass.MaxWeaponRangeM);
        }

        /// <summary>Whether and how well this weapon can engage the detected unit at the distance.</summary>
        public EngagementStatus GetEngagementStatus(DetectedUnit detectedUnit, double distanceToTargetM)
        {
            var status = new EngagementStatus(OwnerUnit, EngagementStatusResultType.Ready)
            {
                Weapon = this,
                TargetDetectedUnit = detectedUnit,
                DistanceToTargetM = distanceToTargetM
            };
            BaseUnit target = detectedUnit.RefersToUnit;

            if (!CanTargetDetectedUnit(target, true))
            {
                status.EngagementStatusResult = EngagementStatusResultType.NoValidWeaponForTarget;
            }
            else if (!IsOperational || ReadyInSec >= 60)
            {
                status.EngagementStatusResult = EngagementStatusResultType.NoWeaponAvailableDueToDamage;
            }
            else if (AmmunitionRemaining <= 0)
            {
                status.EngagementStatusResult = EngagementStatusResultType.WeaponOutOfAmmo;
            }
            else if (distanceToTargetM > WeaponClass.MaxWeaponRangeM)
            {
                status.EngagementStatusResult = EngagementStatusResultType.DisqualRangeMax;
                status.DistanceToCloseM = distanceToTargetM - CalculateDesiredWeaponDistanceToTargetM(detectedUnit);
                status.WeaponCanBeUsedAgainstTarget = true;
                status.Score = 50 - (int)Math.Min(40, status.DistanceToCloseM / 10000);
            }
            else if (distanceToTargetM < WeaponClass.MinWeaponRangeM)
            {
                status.EngagementStatusResult = EngagementStatusResultType.DisqualRangeMin;
                status.Score = 10;
            }
            else
            {
                bool canFireNow = IsReady && (OwnerUnit.UnitClass.IsAircraft || IsCoordinateInSectorRange(target.Position.Coordinate));
                status.EngagementStatusResult = canFireNow ? EngagementStatusResultType.Ready : EngagementStatusResultType.TargetAlmostInRange;
                status.WeaponCanBeUsedAgainstTarget = true;
                status.Score = (canFireNow ? 100 : 70) + (IsPrimaryWeapon ? 10 : 0);
            }
            return status;
        }

        /// <summary>Rounds to fire at the detected unit for the strength, at most what is left.</summary>
        public int GetRoundToFireCount(DetectedUnit detectedUnit, EngagementStrength engagementStrength)
        {
            int rounds = 1;
            switch (engagementStrength)
            {
                case EngagementStrength.MODERATE:
                    rounds = 2;
                    break;
                case EngagementStrength.Lethal:
                    rounds = 4;
                    break;
                case EngagementStrength.Maximum:
                    rounds = 6;
                    break;
            }
            return MapHelper.Clamp(rounds, 1, Math.Max(1, AmmunitionRemaining));
        }

        #endregion

        #region Firing

        /// <summary>Fires at most one salvo at the detected unit; returns the rounds fired.</summary>
        public int Fire(DetectedUnit detectedUnit, int roundCount, double distanceToTargetM)
        {
            BaseUnit target = detectedUnit.RefersToUnit;
            int rounds = TakeSalvo(roundCount);
            if (rounds == 0 || target == null)
            {
                return 0;
            }

            for (int i = 0; i < rounds; i++)
            {
                if (WeaponClass.SpawnsUnitOnFire)
                {
                    MissileUnit missile = Launch(target.Position);
                    if (missile != null)
                    {
                        missile.TargetDetectedUnit = detectedUnit;
                        missile.MovementOrder = new MovementOrder(new Waypoint(detectedUnit) { DesiredDistanceToTargetM = 50 });
                        detectedUnit.TargettingList.Add(new DetectedUnitTargetted(missile, OwnerUnit));
                    }
                }
                else if (!target.IsMarkedForDeletion)
                {
                    target.InflictDamageFromProjectileHit(this);
                }
            }
            return rounds;
        }

        /// <summary>
        /// Fires at most one salvo at a position: launched units head for it, other rounds hit
        /// the first enemy unit within the weapon's effect range of it. Returns the rounds fired.
        /// </summary>
        public int Fire(Position position, int roundCount, bool isBearingOnly)
        {
            int rounds = TakeSalvo(roundCount);
            for (int i = 0; i < rounds; i++)
            {
                if (WeaponClass.SpawnsUnitOnFire)
                {
                    MissileUnit missile = Launch(position);
                    if (missile != null)
                    {
                        missile.TargetPosition = position.Clone();
                        missile.MovementOrder = new MovementOrder(new Waypoint(position.Clone()) { DesiredDistanceToTargetM = 50 });
                    }
                    continue;
                }
                double radiusM = Math.Max(WeaponClass.EffectRangeM, 100);
                BaseUnit target = GameManager.Instance.Game.Players.Where(p => OwnerPlayer.IsEnemy(p)).SelectMany(p => p.Units)
                    .FirstOrDefault(u => u.Position != null && !u.IsMarkedForDeletion && CanTargetDetectedUnit(u, true) &&
                                         MapHelper.CalculateDistanceM(u.Position.Coordinate, position.Coordinate) <= radiusM);
                if (target != null)
                {
                    target.InflictDamageFromProjectileHit(this);
                }
            }
            return rounds;
        }

        /// <summary>Takes the rounds of one salvo from the ammunition and starts reloading.</summary>
        int TakeSalvo(int roundCount)
        {
            if (!IsReady || OwnerUnit == null || OwnerUnit.Position == null)
            {
                return 0;
            }
            int rounds = Math.Min(roundCount, Math.Min(Math.Max(1, WeaponClass.MaxSimultanousShots), AmmunitionRemaining));
            if (rounds <= 0)
            {
                return 0;
            }
            AmmunitionRemaining -= rounds;
            LastFiredGameWorldTimeSec = GameManager.Instance.Game.GameWorldTimeSec;
            ReadyInSec = WeaponClass.TimeBetweenShotsSec;
            OwnerUnit.SetDirty(DirtyStatus.AttributesChanged);
            return rounds;
        }

        /// <summary>Launches one unit of the weapon's spawn class from the owner, heading for the position.</summary>
        MissileUnit Launch(Position targetPosition)
        {
            Position start = OwnerUnit.Position.Clone();
            start.BearingDeg = MapHelper.CalculateBearingDegrees(start.Coordinate, targetPosition.Coordinate);
            var missile = GameManager.Instance.GameData.CreateUnit(OwnerPlayer, null, WeaponClass.SpawnUnitClassId, string.Empty, start, true, true) as MissileUnit;
            if (missile == null)
            {
                GameManager.Instance.Log.LogError(string.Format("Fire: {0} could not launch a unit of class {1}.", this, WeaponClass.SpawnUnitClassId));
                return null;
            }
            missile.LaunchPlatform = OwnerUnit;
            missile.LaunchedFromUnit = OwnerUnit;
            missile.LaunchWeapon = this;
            missile.WeaponClassId = WeaponClass.Id;
            missile.HitPercent = (int)WeaponClass.HitPercent;
            missile.DamageHitpoints = WeaponClass.DamageHitPoints;
            missile.WeaponOrders = WeaponOrders.WEAPON_HOLD_FIRE;
            missile.UserDefinedSpeed = UnitSpeedType.Max;
            missile.SetActualSpeed(missile.UnitClass.MaxSpeedKph);
            return missile;
        }

        #endregion

        public WeaponInfo GetWeaponInfo()
        {
            return new WeaponInfo
            {
                Id = Id,
                OwnerUnitId = OwnerUnit == null ? null : OwnerUnit.Id,
                WeaponClassId = WeaponClass.Id,
                AmmunitionRemaining = AmmunitionRemaining,
                ReadyInSec = ReadyInSec
            };
        }
    }
}
