/*
 * Handles how a unit reacts to threats and how it shows up to enemy sensors: choosing a
 * threatening contact, evading it, noise, infrared and radar emission levels, sea state, operating
 * heights and speed limits, plus running queued orders. EvadeIncomingThreat adds an evasion
 * waypoint at the top of the unit's movement order, with optional speed and re-attack orders
 * attached to that waypoint. GetMaxSpeedKph is the shared speed ceiling:
 * GetSpeedInKphFromSpeedType clamps every speed to it, and EvadeIncomingThreat compares against
 * it. GetCurrentNoiseLevel derives a sonar level from the speed type, and
 * GetCurrentNoiseLevelPercentage turns that level into a percentage. ExecuteOrders takes at most
 * one queued order per call and does nothing while game time is paused.
 */
#define LOG_ERROR
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    public partial class BaseUnit : BaseMovableObject
    {
        #region Methods

        /// <summary>
        /// Returns without acting if the threat is not a known threat to this unit. For Type4–Type6
        /// contacts it also returns if this unit is multirole and can target the contact, or if any
        /// own unit with at least 75 km of air weapon range is within 1.5 times that range.
        /// Otherwise, unless the threat is moving away, it puts an evasion waypoint distanceToRunM
        /// away from the threat at the top of the movement order.
        /// </summary>
        public void EvadeIncomingThreat(DetectedUnit threateningDetectedUnit, double distanceToRunM, bool increaseSpeed, BaseOrder reAttackOrder)
        {
            // Stays 0 when the detected unit has no resolved RefersToUnit, so the relative-motion
            // calculation below then treats the threat as stationary.
            double threateningUnitsActualSpeedKph = 0.0;
            if (threateningDetectedUnit.RefersToUnit != null)
            {
                threateningUnitsActualSpeedKph = threateningDetectedUnit.RefersToUnit.ActualSpeedKph;
            }
            if (!IsKnownThreatToThisUnit(threateningDetectedUnit))
            {
                return;
            }
            if ((threateningDetectedUnit.DetectionClassification == DetectionClassification.Type4 ||
                 threateningDetectedUnit.DetectionClassification == DetectionClassification.Type5 ||
                 threateningDetectedUnit.DetectionClassification == DetectionClassification.Type6))
            {
                if (SupportsRole(Role.MultiRole) && CanTargetDetectedUnit(threateningDetectedUnit, false))
                {
                    return;
                }
            }
            // don't evade if an own AAW ship is nearby
            if ((threateningDetectedUnit.DetectionClassification == DetectionClassification.Type4 ||
                 threateningDetectedUnit.DetectionClassification == DetectionClassification.Type5 ||
                 threateningDetectedUnit.DetectionClassification == DetectionClassification.Type6))
            {
                // Example: an own unit whose maximum air weapon range is 100,000 m counts if it is
                // within 150,000 m of this unit. Units with less than 75,000 m of air range never
                // count. The query is evaluated lazily, and Any() stops at the first match.
                IEnumerable<BaseUnit> myKnownAAWShips = OwnerPlayer.Units.Where(u => !u.IsMarkedForDeletion &&
                                                                                            u.Position != null &&
                                                                                            u.GetMaxWeaponRangeM(DomainType.Air) >= 75000 &&
                                                                                            MapHelper.CalculateDistanceApproxM(
                                                                                                Position.Coordinate,
                                                                                                u.Position.Coordinate) <= u.GetMaxWeaponRangeM(DomainType.Air) * 1.5);
                // own AAW ship is near, NO EVADING
                if (myKnownAAWShips.Any())
                {
                    return;
                }
            }

            // Combines both positions and both actual speeds; RelativeBearing and RelativeSpeed
            // are both read from this result below.
            PositionRelationship positionRelationship =
                MapHelper.CalculatePositionRelationship(Position, ActualSpeedKph, threateningDetectedUnit.Position,
                                                        threateningUnitsActualSpeedKph);

            // do no evade, from an enemy unit moving away from us relative to its bearing to us
            if (positionRelationship.RelativeBearing != RelativeBearing.MovingAway)
            {
                // The bearing from the threat to this unit, so the new point lies straight on past
                // this unit, directly away from the threat.
                double bearingAwayFromThreat = MapHelper.CalculateBearingDegrees(
                    threateningDetectedUnit.Position.Coordinate, Position.Coordinate);

                Coordinate newCoordinateForEvasion = MapHelper.CalculateNewPositionApprox(Position.Coordinate,
                    bearingAwayFromThreat, distanceToRunM);
                Waypoint evadePoint = new Waypoint(newCoordinateForEvasion);
                evadePoint.IsNotRecurring = true;
                evadePoint.IsAutomaticEvasionPoint = true;
                // With no movement order, or a formation order, the unit gets a new order that
                // contains only the evasion point, which takes it out of formation movement. Other
                // movement orders keep their waypoints behind the evasion point.
                if (MovementOrder == null || MovementOrder is MovementFormationOrder)
                {
                    MovementOrder = new MovementOrder(evadePoint);
                }
                else
                {
                    // erase all evasion points on the existing movement order first
                    MovementOrder.RemoveEvasionWaypoints();
                    // Earlier evasion points were removed first, so repeated calls keep a single
                    // automatic evasion point at the top instead of stacking them.
                    MovementOrder.AddWaypointToTop(evadePoint);
                }
                // Tells the owning player which unit is evading (Id) and which contact caused it
                // (SecondaryId), and marks the player as having been fired upon.
                var gameStateInfo = new GameStateInfo(GameStateInfoType.AwacsTargetEngaged, Id);
                OwnerPlayer.HasPlayerBeenFiredUpon = true;
                gameStateInfo.SecondaryId = threateningDetectedUnit.Id;
                OwnerPlayer.Send(gameStateInfo);

                // A speed change happens only when the caller asked for one, RelativeSpeed is
                // negative, and the user speed is not already the speed type that matches the
                // current damage-limited maximum speed.
                if (increaseSpeed && positionRelationship.RelativeSpeed < 0 && UserDefinedSpeed != GetSpeedTypeFromKph(GetMaxSpeedKph()))
                {
                    // Against a faster threat the unit goes to Military speed. It goes to Max only
                    // if its class maximum exceeds the class military maximum and the threat
                    // cannot be targeted.
                    if (threateningUnitsActualSpeedKph > ActualSpeedKph)
                    {
                        UserDefinedSpeed = UnitSpeedType.Military;
                        if (UnitClass.MaxSpeedKph > UnitClass.MilitaryMaxSpeedKph
                            && !threateningDetectedUnit.CanBeTargeted)
                        {
                            UserDefinedSpeed = UnitSpeedType.Max;
                        }
                    }
                    // This order is attached to the evasion waypoint and always asks for
                    // AboveCruise, whatever UserDefinedSpeed was set to just above.
                    BaseOrder increaseSpeedOrder = new BaseOrder(OwnerPlayer, OrderType.SetSpeed);
                    increaseSpeedOrder.UnitSpeedType = UnitSpeedType.AboveCruise;
                    evadePoint.Orders.Add(increaseSpeedOrder);
                }

                if (reAttackOrder != null)
                {
                    // The caller's re-attack order goes into the evasion waypoint's order list
                    // after any speed order.
                    evadePoint.Orders.Add(reAttackOrder);
                }
            }
        }


        /// <summary>
        /// Returns null for units without a position and for missiles and torpedoes. Otherwise it
        /// looks at non-deleted contacts within about 200 km, highest ValueScore first. It returns
        /// the first contact known to target this unit, or, for land units only, the first surface
        /// or air contact known to support ground attack. Air and surface units are threatened only
        /// through the targeting check.
        /// </summary>
        public DetectedUnit GetThreateningDetectedUnit()
        {
            if (Position == null)
            {
                return null;
            }
            if (UnitClass.IsMissileOrTorpedo)
            {
                return null;
            }
            // Reads d.Position.Coordinate for every contact that is not marked for deletion, so
            // each such contact is expected to have a position.
            IEnumerable<DetectedUnit> nearIdentifiedThreats = OwnerPlayer.DetectedUnits.Where(d =>
                !d.IsMarkedForDeletion &&
                MapHelper.CalculateDistanceApproxM(d.Position.Coordinate, Position.Coordinate) < (200000));

            IOrderedEnumerable<DetectedUnit> threats =
                nearIdentifiedThreats.OrderByDescending(e => e.ValueScore);

            foreach (DetectedUnit nearDetectedUnit in threats)
            {
                // is known to be targeting this unit
                if (nearDetectedUnit.IsKnownToTargetUnit(this, true))
                {
                    return nearDetectedUnit;
                }

                switch (DomainType)
                {
                    case DomainType.Air:
                        {

                            break;
                        }
                    case DomainType.Land:
                        {
                            // a land unit is threatened by a naval threat that has a land attack capability or a military threat capable of targeting land
                            // check primary domain
                            // a land unit can only be threatened if the unit type is identified and its capability is known
                            if (nearDetectedUnit.DomainType == DomainType.Surface)
                            {
                                if (nearDetectedUnit.IsKnownToSupportRole(Role.GroundAttack))
                                {
                                    return nearDetectedUnit;
                                }
                            }
                            else if (nearDetectedUnit.DomainType == DomainType.Air)
                            {
                                if (nearDetectedUnit.IsKnownToSupportRole(Role.GroundAttack))
                                {
                                    return nearDetectedUnit;
                                }
                            }
                            break;
                        }
                    case DomainType.Surface:
                        {

                            break;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks first in the unit's own order queue and returns the target of the first
        /// EngagementOrder there. Failing that, it searches the waypoints of the movement order.
        /// </summary>
        public DetectedUnit GetTargetUnitFromEngagementOrders()
        {
            try
            {
                List<BaseOrder> engOrders = Orders.Where(o => o is EngagementOrder).ToList();
                if (engOrders.Any())
                {
                    EngagementOrder e = engOrders.First() as EngagementOrder;
                    if (e != null)
                    {
                        return e.TargetDetectedUnit;
                    }
                }
                // Takes the first engagement order on each waypoint and returns the target from
                // the first waypoint, in GetWaypoints order, that has one. It returns null when no
                // waypoint carries an engagement order.
                if (MovementOrder != null)
                {
                    // find first engagement order
                    return
                        MovementOrder.GetWaypoints()
                            .Where(wp => wp.Orders != null)
                            .Select(wp => wp.Orders.Where(o => o is EngagementOrder))
                            .Where(engWpOrders => engWpOrders.Any())
                            .Select(engWpOrders => engWpOrders.First())
                            .OfType<EngagementOrder>()
                            .Select(order => order.TargetDetectedUnit)
                            .FirstOrDefault();
                }
                return null;
            }
            catch (Exception)
            {
                // Any exception thrown while reading the orders or waypoints is swallowed and
                // reported as null, the same result as having no engagement target.
                return null;
            }
        }

        /// <summary>
        /// Only radar is degraded. Every other sensor type, and a unit without a position, gets 0.
        /// The radar value comes from the game's jamming calculation at this unit's coordinate for
        /// its owner.
        /// </summary>
        public double GetDegradationFromJammingPercent(SensorType sensorType)
        {
            if (Position == null)
            {
                return 0.0;
            }
            if (sensorType == SensorType.Radar)
            {
                double degradationPercent = 0.0;
                degradationPercent = GameManager.Instance.Game.GetJammingDegradationPercent(Position.Coordinate, OwnerPlayer);
                return degradationPercent;
            }
            return 0.0;
        }

        public double GetCurrentNoiseLevelPercentage()
        {
            // Stays 100 if the level matches none of the cases below.
            double baseNoiseLevelPercentage = 100.0;
            SonarNoiseLevel noiseLevel = GetCurrentNoiseLevel();
            // The base percentage doubles with each level: I=25, II=50, III=100, IV=200, V=400,
            // VI=800.
            switch (noiseLevel)
            {
                case SonarNoiseLevel.SoundLevelI:
                    {
                        baseNoiseLevelPercentage = 25.0;
                        break;
                    }
                case SonarNoiseLevel.SoundLevelII:
                    {
                        baseNoiseLevelPercentage = 50.0;
                        break;
                    }
                case SonarNoiseLevel.SoundLevelIII:
                    {
                        baseNoiseLevelPercentage = 100.0;
                        break;
                    }
                case SonarNoiseLevel.SoundLevelIV:
                    {
                        baseNoiseLevelPercentage = 200.0;
                        break;
                    }
                case SonarNoiseLevel.SoundLevelV:
                    {
                        baseNoiseLevelPercentage = 400.0;
                        break;
                    }
                case SonarNoiseLevel.SoundLevelVI:
                    {
                        baseNoiseLevelPercentage = 800.0;
                        break;
                    }
            }
            // Scaled by the unit's extraordinary noise modifier. Example: level IV with a modifier
            // of 150 gives 200 × 1.5 = 300.
            baseNoiseLevelPercentage *= (ExtraordinaryNoiseModifyerPercent / 100.0);
            return baseNoiseLevelPercentage;
        }

        /// <summary>
        /// Starts from the class noise level and adjusts it by how the current actual speed's type
        /// compares with AboveCruise and Cruise. The result is then clamped to the range
        /// SoundLevelI–SoundLevelVI.
        /// </summary>
        public SonarNoiseLevel GetCurrentNoiseLevel()
        {
            SonarNoiseLevel noiseLevel = UnitClass.NoiseLevel;
            UnitSpeedType speedType = GetSpeedTypeFromKph(ActualSpeedKph);
            // Each condition moves the level one step. A speed type that compares below both
            // AboveCruise and Cruise lowers it twice. Example: class level III at such a speed
            // gives SoundLevelI.
            if (speedType < UnitSpeedType.AboveCruise)
            {
                noiseLevel--;
            }
            if (speedType < UnitSpeedType.Cruise)
            {
                noiseLevel--;
            }
            if (speedType > UnitSpeedType.AboveCruise)
            {
                noiseLevel++;
            }
            // The steps above can push the enum past either end, so it is clamped back into
            // SoundLevelI–SoundLevelVI.
            if (noiseLevel < SonarNoiseLevel.SoundLevelI)
            {
                noiseLevel = SonarNoiseLevel.SoundLevelI;
            }
            if (noiseLevel > SonarNoiseLevel.SoundLevelVI)
            {
                noiseLevel = SonarNoiseLevel.SoundLevelVI;
            }
            return noiseLevel;
        }

        public double GetMaxIrDetectionDistanceM()
        {
            double distanceM = 0.0;
            // Units without a position, or deeper than 10 m below sea level, give 0. Everyone else
            // starts from a 15 km base.
            if (Position != null && !(Position.HeightOverSeaLevelM < -10.0))
            {
                distanceM = 15000.0;
                if (UnitClass.IsAircraft || UnitClass.IsMissileOrTorpedo)
                {
                    if (ActualSpeedKph > 1000)
                    {
                        // Aircraft and missiles or torpedoes get the 1.2 factor only above 1000
                        // kph. Surface ships of detection classification Type3 get it regardless
                        // of speed.
                        distanceM *= 1.2;
                    }
                }
                else if (UnitClass.IsSurfaceShip && UnitClass.DetectionClassification == DetectionClassification.Type3)
                {
                    distanceM *= 1.2;
                }
                // The factors multiply together. Example: an IR-shielded Type3 surface ship
                // burning above SmokingHull gives 15000 × 1.2 × 0.5 × 3 = 27000 m.
                if (UnitClass.IsIrShielded)
                {
                    distanceM *= 0.5;
                }
                if (FireLevel == FireLevel.SmokingHull)
                {
                    distanceM *= 2.0;
                }
                else if (FireLevel > FireLevel.SmokingHull)
                {
                    distanceM *= 3.0;
                }
            }
            return distanceM;
        }

        /// <summary>
        ///     Get the current ESM radiation level based on the active radar sensors
        /// </summary>
        public EsmRadiationLevel GetCurrentEsmRadiation()
        {
            // Baseline from the class: ESM-shielded classes start at NoRadiation, others at
            // RadiationLow, and Type3 classes at RadiationMedium.
            EsmRadiationLevel radiationLevel = EsmRadiationLevel.NoRadiation;
            if (!UnitClass.IsEsmShielded)
            {
                radiationLevel = EsmRadiationLevel.RadiationLow;
                if (UnitClass.DetectionClassification == DetectionClassification.Type3)
                {
                    radiationLevel = EsmRadiationLevel.RadiationMedium;
                }
            }
            // Only active radars that are passive-active sensors change the level, and later
            // sensors can overwrite what earlier ones set.
            foreach (BaseSensor sensor in Sensors)
            {
                if (sensor.SensorClass.SensorType == SensorType.Radar &&
                    sensor.SensorClass.IsPassiveActiveSensor && sensor.IsActive)
                {
                    // A radar with an AESA factor under 100% gives Low below 20% and Medium
                    // otherwise, but only while the level is still below RadiationMedium. Any
                    // other qualifying radar sets RadiationHigh. Example: a Type3 class starts at
                    // Medium, so even a 10% AESA radar then gives High.
                    if (sensor.SensorClass.AESAfactorPercent < 100.0 && radiationLevel < EsmRadiationLevel.RadiationMedium)
                    {
                        if (sensor.SensorClass.AESAfactorPercent < 20.0)
                        {
                            radiationLevel = EsmRadiationLevel.RadiationLow;
                        }
                        else
                        {
                            radiationLevel = EsmRadiationLevel.RadiationMedium;
                        }
                    }
                    else
                    {
                        radiationLevel = EsmRadiationLevel.RadiationHigh;
                    }
                }
            }
            return radiationLevel;
        }

        public int GetEffectiveSeaState()
        {
            // A missing weather system is logged as an error and treated as sea state 0.
            WeatherSystem weatherSystem = GetWeatherSystem();
            if (weatherSystem == null)
            {
                GameManager.Instance.Log.LogError("GetEffectiveSeaState: WeatherSystem is null.");
                return 0;
            }
            // The class stability bonus is subtracted, and land-based classes subtract 2 more,
            // before clamping to 0–10. Example: sea state 6, bonus 1, land-based gives 3.
            int seaState = weatherSystem.SeaState - UnitClass.StabilityBonus;
            if (UnitClass.IsLandbased)
            {
                seaState -= 2;
            }
            seaState = MapHelper.Clamp(seaState, 0, 10);
            return seaState;
        }

        /// <summary>
        /// Returns the highest operating height of the unit class.
        /// </summary>
        /// <returns>Highest operating height</returns>
        public double GetMaxHeightOverSeaLevelM()
        {
            return UnitClass.HighestOperatingHeightM;
        }

        /// <summary>
        /// Returns the lowest operating height, limited by fires and damage.
        /// </summary>
        /// <returns>Lowest operating height based on damage etc.</returns>
        public double GetMinHeightOverSeaLevelM()
        {
            // Only submarines, or classes that can operate below sea level, are limited; all
            // others return the class value unchanged.
            double minHeightM = UnitClass.LowestOperatingHeightM;
            if (UnitClass.UnitType == UnitType.Submarine || minHeightM < 0.0)
            {
                // A smoking hull gives -10 m, and any other fire level above NoFire gives -1 m.
                // Damage over 50% also gives -1 m, overriding the smoking-hull value. Example: a
                // submarine rated to -300 m with a minor fire is held at -1 m.
                if (FireLevel == FireLevel.SmokingHull)
                {
                    minHeightM = -10.0;
                }
                else if (FireLevel > FireLevel.NoFire)
                {
                    minHeightM = -1.0;
                }
                if (DamagePercent() > 50)
                {
                    minHeightM = -1.0;
                }
            }
            return minHeightM;
        }

        /// <summary>
        /// This will always return a unit's absolute max speed according to its state damage and fires.
        /// </summary>
        public double GetMaxSpeedKph()
        {
            // Weapon-type units always report 0.
            if (UnitClass.UnitType == UnitType.Weapon)
            {
                return 0.0;
            }
            double maxSpeedKph = UnitClass.MaxSpeedKph;
            int damagePercent = DamagePercent();
            // For ships and submarines, fires and damage each cap the class maximum, and the caps
            // compound: Minor fire 50, Major fire 25, damage over 75% 5, over 50% 25. Example:
            // class max 60 kph with a minor fire and 60% damage gives 50, then 25.
            if (UnitClass.UnitType == UnitType.Submarine || UnitClass.UnitType == UnitType.Ship)
            {
                switch (FireLevel)
                {
                    case FireLevel.Minor:
                        maxSpeedKph = MapHelper.Clamp(maxSpeedKph, 0.0, 50.0);
                        break;
                    case FireLevel.Major:
                        maxSpeedKph = MapHelper.Clamp(maxSpeedKph, 0.0, 25.0);
                        break;
                    case FireLevel.SmokingHull:
                    case FireLevel.NoFire:
                        break;
                }
                if (damagePercent > 75)
                {
                    maxSpeedKph = MapHelper.Clamp(maxSpeedKph, 0.0, 5.0);
                }
                else if (damagePercent > 50)
                {
                    maxSpeedKph = MapHelper.Clamp(maxSpeedKph, 0.0, 25.0);
                }
            }
            else if (damagePercent > 50 || FireLevel != FireLevel.NoFire)
            {
                // For other unit types, any fire or more than 50% damage replaces the maximum with
                // the class cruise speed.
                maxSpeedKph = UnitClass.CruiseSpeedKph;
            }
            return maxSpeedKph;
        }

        public double GetSpeedInKphFromSpeedType(UnitSpeedType speedType)
        {
            // Every speed type resolves against the damage-limited maximum, not the raw class
            // maximum.
            double maxSpeedKph = GetMaxSpeedKph();
            double speedKph = 0.0;
            switch (speedType)
            {
                case UnitSpeedType.Max:
                    speedKph = maxSpeedKph;
                    break;
                case UnitSpeedType.Military:
                    speedKph = UnitClass.MilitaryMaxSpeedKph;
                    break;
                case UnitSpeedType.AboveCruise:
                    speedKph = UnitClass.CruiseSpeedKph;
                    break;
                case UnitSpeedType.Cruise:
                    // Cruise is half the class cruise speed. Example: a cruise speed of 40 kph
                    // gives 20 kph for Cruise and 40 kph for AboveCruise.
                    speedKph = UnitClass.CruiseSpeedKph * 0.5;
                    break;
                case UnitSpeedType.Loiter:
                    speedKph = 10.0;
                    break;
                case UnitSpeedType.Slow:
                    speedKph = 5.0;
                    break;
                case UnitSpeedType.Stopped:
                    speedKph = 0.0;
                    break;
                default:
                    speedKph = UnitClass.CruiseSpeedKph;
                    break;
            }
            // The result is clamped between the class minimum and the current maximum. Example:
            // Military on a ship whose maximum has fallen to 5 kph through damage returns 5.
            speedKph = MapHelper.Clamp(speedKph, UnitClass.MinSpeedKph, maxSpeedKph);
            return speedKph;
        }

        /// <summary>
        /// Maps the contact's domain to a mission target type. A null contact, the space domain and
        /// unlisted domains all give Undefined.
        /// </summary>
        public MissionTargetType GetMissionTargetTypeFromDetectedUnit(DetectedUnit detectedUnit)
        {
            if (detectedUnit == null)
            {
                return MissionTargetType.Undefined;
            }
            switch (detectedUnit.DomainType)
            {
                case DomainType.Air:
                    {
                        return MissionTargetType.Air;
                    }
                case DomainType.Land:
                    {
                        return MissionTargetType.LandUnit;
                    }
                case DomainType.Surface:
                    {
                        return MissionTargetType.Ship;
                    }
                case DomainType.Subsurface:
                    {
                        return MissionTargetType.Submarine;
                    }
                case DomainType.SpaceDomain:
                    {
                        return MissionTargetType.Undefined;
                    }
                default:
                    {
                        return MissionTargetType.Undefined;
                    }
            }
        }

        public UnitSpeedType GetSpeedTypeFromKph(double speedKph)
        {
            return UnitClass.GetSpeedTypeFromKph(speedKph);
        }

        /// <summary>
        /// Returns 0 if the weapon or the contact is null. Otherwise the weapon decides the round
        /// count for the contact and the requested engagement strength.
        /// </summary>
        public int GetPreferredNoOfRounds(DetectedUnit detectedUnit, BaseWeapon weapon, EngagementStrength engagementStrength)
        {
            if (weapon == null || detectedUnit == null)
            {
                return 0;
            }
            int noOfRounds = weapon.GetRoundToFireCount(detectedUnit, engagementStrength);
            return noOfRounds;
        }

        /// <summary>
        /// Runs at most one queued order per call, and none while time compression is 0. During an
        /// attack mission with a live target, a next order of LaunchMissiles or FireGun is only
        /// peeked, not dequeued. It therefore stays at the head of the queue and blocks the orders
        /// behind it until the mission, target or queue changes.
        /// </summary>
        public void ExecuteOrders()
        {
            if (GameManager.Instance.Game.RealTimeCompressionFactor == 0.0)
            {
                return;
            }
            if (Orders.Count > 0)
            {
                if (MissionType == MissionType.Attack && TargetDetectedUnit != null && !TargetDetectedUnit.IsMarkedForDeletion)
                {
                    BaseOrder next = Orders.Peek();
                    if (next.OrderType == OrderType.LaunchMissiles || next.OrderType == OrderType.FireGun)
                    {
                        return;
                    }
                }
                // The dequeued order goes to the single-order ExecuteOrders overload.
                ExecuteOrders(Orders.Dequeue());
            }
        }

        #endregion
    }
}
