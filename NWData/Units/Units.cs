/*
 * Moves a unit's height toward a target height each game tick and works out the range penalty that
 * height and load cause for aircraft. It also sorts units into sub-types by role, and builds
 * matching out-of-fuel battle damage reports for a missile's owner and for the player it targeted.
 * UpdateElevation picks a desired height from the active waypoint or the user-set height mark.
 * GetElevationMFromHeightDepthMark turns that mark into meters. UpdateElevation then steps the
 * position toward the target, clamps it and refreshes CurrentRangeReductionPercent through
 * CalculateCurrentRangeReductionPercent. AircraftHangarClass holds hangar capacities whose sum
 * gives the total aircraft count.
 */
using System;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;
using RALRENOR.NavalWar.NWData.Ai;
namespace RALRENOR.NavalWar.NWData.Units
{
    public partial class BaseUnit : BaseMovableObject
    {
        /// <summary>
        /// Runs once per tick and returns the height change in meters, actual height after the
        /// update minus before. For example, 1000 before and 1030 after returns 30. If
        /// ActualHeightOverSeaLevelM is null it returns 0 and moves nothing, though
        /// DesiredHeightOverSeaLevelM may already have been reset from the waypoint or the user
        /// mark. If neither source gives a height, DesiredHeightOverSeaLevelM keeps whatever value
        /// it had from earlier ticks.
        /// </summary>
        public double UpdateElevation(double deltaGameTimeSec, double actualSpeedKph)
        {
            // Multiplying by 0.277777778 (1000/3600) turns kph into m/s, so 360 kph becomes 100
            // m/s.
            double actualSpeedMSec = actualSpeedKph * 0.277777778;
            // Despite its name, this is the distance in meters covered during this tick, for
            // example 100 m/s over 1 s gives 100 m. It later caps how far the height may change in
            // one tick.
            double deltaSpeedMSec = actualSpeedMSec * deltaGameTimeSec;
            // The order of the two height sources differs by unit kind. Missiles and torpedoes
            // prefer the waypoint height and fall back to the user mark. All other units prefer
            // the user mark and fall back to the waypoint.
            if (UnitClass.IsMissileOrTorpedo)
            {
                // For missiles the nav points have an elevation. We should use that elevation instead of
                // any user defined elevation.
                Waypoint navPoint = GetActiveWaypoint();
                if (navPoint != null && navPoint.Position != null && navPoint.Position.HasHeightOverSeaLevel)
                {
                    DesiredHeightOverSeaLevelM = navPoint.Position.HeightOverSeaLevelM.Value;
                }
                else if (UserDefinedElevation != null)
                {
                    DesiredHeightOverSeaLevelM = GetElevationMFromHeightDepthMark(UserDefinedElevation.Value);
                }
            }
            else
            {
                // For all non-missile units the user defined elevation should override the nav point elevation if its present.
                if (UserDefinedElevation != null)
                {
                    DesiredHeightOverSeaLevelM = GetElevationMFromHeightDepthMark(UserDefinedElevation.Value);
                }
                else
                {
                    Waypoint nav = GetActiveWaypoint();
                    if (nav != null && nav.Position != null && nav.Position.HasHeightOverSeaLevel)
                    {
                        DesiredHeightOverSeaLevelM = nav.Position.HeightOverSeaLevelM.Value;
                    }
                }
            }

            // Without a current height there is nothing to step from and no delta to report.
            if (ActualHeightOverSeaLevelM == null)
            {
                return 0;
            }

            // Saved before any change so the returned value is the net change from both the
            // stepping and the terrain corrections below.
            double actualHeightBeforeUpdate = (double)ActualHeightOverSeaLevelM;


            if (DesiredHeightOverSeaLevelM != null)
            {
                // Keeps the target inside the unit's own minimum and maximum heights, so a
                // waypoint or mark outside that band is brought back into it.
                DesiredHeightOverSeaLevelM = MapHelper.Clamp((double)DesiredHeightOverSeaLevelM, GetMinHeightOverSeaLevelM(), GetMaxHeightOverSeaLevelM());
            }
            // Set the height in elevation
            if (DesiredHeightOverSeaLevelM != null && Position.HasHeightOverSeaLevel && (DesiredHeightOverSeaLevelM != ActualHeightOverSeaLevelM))
            {
                // Move towards the desired height at a rate in meters per sec that the unit can change elevations
                double climbRateM = MapHelper.Clamp((UnitClass.MaxClimbrateMSec * deltaGameTimeSec), 0, deltaSpeedMSec);
                // The climb step is the class climb rate times elapsed time, limited to between 0
                // and the distance covered this tick. A unit at 360 kph with a 50 m/s climb rate
                // over 1 s climbs 50 m, but at 36 kph only 10 m, and a stopped unit does not climb
                // at all. The fall step is limited to plus or minus that distance in the same way.
                double fallRateM = MapHelper.Clamp((UnitClass.MaxFallMSec * deltaGameTimeSec), Math.Abs(deltaSpeedMSec) * -1, deltaSpeedMSec);
                // The clamp range for the fall step allows a negative value, so its sign is
                // dropped here. The step is always subtracted below, so it must be a size, not a
                // direction.
                if (fallRateM < 0)
                {
                    fallRateM = fallRateM * -1.0;
                }
                // Climbs only when the position is below the target. Otherwise the else branch
                // decides whether to descend.
                if (Position.HeightOverSeaLevelM < DesiredHeightOverSeaLevelM && Position.HeightOverSeaLevelM != null && DesiredHeightOverSeaLevelM != null)
                {
                    // climb towards the desired height
                    Position.HeightOverSeaLevelM = Position.HeightOverSeaLevelM + climbRateM;

                    // If we've moved past the Desired Height then just set it. We dont want to bounce back and forth
                    if (Position.HeightOverSeaLevelM > DesiredHeightOverSeaLevelM && Position.HeightOverSeaLevelM != null && DesiredHeightOverSeaLevelM != null)
                    {
                        // Snapping to the target when a step overshoots keeps the unit from
                        // oscillating around it on later ticks. For example, at 990 with a 50 m
                        // step and a target of 1000, it lands on 1000, not 1040.
                        Position.HeightOverSeaLevelM = DesiredHeightOverSeaLevelM;
                    }
                }
                else
                {
                    // Descends only when strictly above the target, so a unit already at the
                    // target is left as it is.
                    if (ActualHeightOverSeaLevelM > DesiredHeightOverSeaLevelM && ActualHeightOverSeaLevelM != null && DesiredHeightOverSeaLevelM != null)
                    {
                        Position.HeightOverSeaLevelM = Position.HeightOverSeaLevelM - fallRateM;
                        // Same overshoot snap as in the climb branch, for the way down.
                        if (Position.HeightOverSeaLevelM < DesiredHeightOverSeaLevelM && Position.HeightOverSeaLevelM != null && DesiredHeightOverSeaLevelM != null)
                        {
                            Position.HeightOverSeaLevelM = DesiredHeightOverSeaLevelM;
                        }
                    }
                }
                // The result is then held inside the class operating band, LowestOperatingHeightM
                // to HighestOperatingHeightM, which can be narrower or wider than the min/max used
                // for the target.
                Position.HeightOverSeaLevelM = MapHelper.Clamp((double)ActualHeightOverSeaLevelM, UnitClass.LowestOperatingHeightM, UnitClass.HighestOperatingHeightM);
                // The range penalty depends on the height band, so it is refreshed whenever the
                // height has just been stepped.
                CurrentRangeReductionPercent = CalculateCurrentRangeReductionPercent();
            }


            // Bring it back above the terrain if the terrain rises under the ship
            int highestTerrain = MapHelper.GetHighestValue(TerrainHeightAtPosM, TerrainHeight10SecForwardM);
            // The terrain floor is the higher of the terrain here and the terrain 10 seconds
            // ahead, so units lift before they reach rising ground. Above sea level, an aircraft
            // at 50 m over terrain peaking at 120 m is set to 120 m. A height of exactly 0 is
            // changed by neither this check nor the one below it.
            if (ActualHeightOverSeaLevelM > 0 && ActualHeightOverSeaLevelM != null)
            {
                if (ActualHeightOverSeaLevelM < highestTerrain && ActualHeightOverSeaLevelM != null)
                {
                    ActualHeightOverSeaLevelM = highestTerrain;
                }
            }

            // Check to make sure we are not below the Terrain actual terrain.
            // If we are, then bring us up to the terrain. WE DONT WANT OUR UNITS
            // TO GO UNDERGROUND
            if (ActualHeightOverSeaLevelM < 0 && ActualHeightOverSeaLevelM != null)
            {
                // Below sea level the same floor applies. A submarine at -200 m over a seabed
                // rising to -150 m ahead is raised to -150 m.
                if (ActualHeightOverSeaLevelM < highestTerrain && ActualHeightOverSeaLevelM != null)
                {
                    ActualHeightOverSeaLevelM = highestTerrain;
                }
            }

            // return the delta height
            return ((double)ActualHeightOverSeaLevelM - actualHeightBeforeUpdate);
        }
        /// <summary>
        /// This function returns the elevation in meters from the Height Depth Mark
        /// also checks to make sure the sub, ship or submarine can actually be at
        /// the level you specify
        /// </summary>
        public double GetElevationMFromHeightDepthMark(HeightDepthPoints heightDepthPoints)
        {
            // MaxDepth and Atmosphere resolve to this unit's own height limits, while other marks
            // use the fixed heights from MapHelper. Negative results are floored at the terrain 30
            // seconds ahead. Positive results must clear the highest of the three terrain samples
            // by more than 10 m, so a 50 m target over 100 m terrain becomes 110 m. A result of
            // exactly 0 passes through unchanged.
            double depthElevationM = 0; // default elevation
            if (heightDepthPoints == HeightDepthPoints.MaxDepth)
            {
                depthElevationM = GetMinHeightOverSeaLevelM();
            }
            else if (heightDepthPoints == HeightDepthPoints.Atmosphere)
            {
                depthElevationM = GetMaxHeightOverSeaLevelM();
            }
            else
            {
                depthElevationM = MapHelper.GetElevationMFromHeightDepthMark(heightDepthPoints);

            }
            // we never want to go below the deeepest terrain
            int maxTerrainAltitude = MapHelper.GetHighestValue(TerrainHeightAtPosM, TerrainHeight10SecForwardM, TerrainHeight30SecForwardM);

            // Only the 30-seconds-ahead sample is used for underwater targets, not the highest of
            // the three terrain samples.
            if (depthElevationM < 0 && depthElevationM < TerrainHeight30SecForwardM)
            {
                depthElevationM = TerrainHeight30SecForwardM;
            }

            // The comparison is <=, so a target exactly 10 m above the highest terrain is still
            // bumped, and ends up at the same value.
            if (depthElevationM > 0 && depthElevationM <= maxTerrainAltitude + 10)
            {
                depthElevationM = maxTerrainAltitude + 10;
            }
            return depthElevationM;
        }
        /*
         * Returns a value between 0 and 70.0. This value is the percent reduction in range of a platform based on its load out weight and current elevation.
         */
        protected double CalculateCurrentRangeReductionPercent()
        {
            // if its not Aircraft we dont support this
            if (UnitClass.MaxRangeCruiseM < 1 || !UnitClass.IsAircraft)
            {
                // Any unit that is not an aircraft, or whose class cruise range is under 1 m, gets
                // no penalty.
                return 0;
            }
            double reductionPerc = 0.0;
            double elevationM = 0.0;
            HeightDepthPoints heightDepthPoints = HeightDepthPoints.Minimum;
            // An aircraft with no height of its own takes the height of the unit carrying it. If
            // there is neither, the elevation stays 0.
            if (Position != null && Position.HasHeightOverSeaLevel)
            {
                elevationM = (double)Position.HeightOverSeaLevelM;
            }
            else if (CarriedByUnit != null && CarriedByUnit.Position != null)
            {
                elevationM = (double)CarriedByUnit.Position.HeightOverSeaLevelM;
            }
            // The height in meters is bucketed into a HeightDepthPoints band. The three nested
            // switches then look up the percent by propulsion, load level and band.
            heightDepthPoints = MapHelper.ToHeightDepthMark(elevationM);
            UnitSpeedType speedType = GetSpeedTypeFromKph(ActualSpeedKph); // this will tell us with our current speed what our speed type is.
            // Propulsion kinds, load levels or bands not listed in the switches leave the result
            // at 0. For example, a single jet at load level 1 in the SubSearch band gets 50, and a
            // double turboprop at load level 3 in the Surface band gets 40.
            switch (UnitClass.PropulsionSystem)
            {
                case PropulsionSystem.SingleJetEngine:
                case PropulsionSystem.SingleTurboProp:
                    switch (LoadLevel)
                    {
                        // Load levels 2, 3 and 4 share one row of values in every propulsion
                        // group. Any other load level gives 0.
                        case 0:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 50.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 40.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 0;
                                    break;
                            }
                            break;
                        case 1:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 60.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 50.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 20;
                                    break;
                            }
                            break;
                        case 2:
                        case 3:
                        case 4:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 70.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 60.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 40;
                                    break;
                            }
                            break;
                    }
                    break;
                case PropulsionSystem.DoubleJetEngine:
                case PropulsionSystem.DoubleTurboProp:
                    switch (LoadLevel)
                    {
                        case 0:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 20.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 10.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 0;
                                    break;
                            }
                            break;
                        case 1:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 30.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 20.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 10;
                                    break;
                            }
                            break;
                        case 2:
                        case 3:
                        case 4:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 40.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 30.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 20;
                                    break;
                            }
                            break;
                    }
                    break;
                // Unlike the other groups, afterburner jets have a higher penalty in the SubSearch
                // band than in the three lowest bands, and no penalty in the two highest bands at
                // any load.
                case PropulsionSystem.JetAfterburner:
                    switch (LoadLevel)
                    {
                        case 0:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 0.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 10.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 0;
                                    break;
                            }
                            break;
                        case 1:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 10.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 20.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 0;
                                    break;
                            }
                            break;
                        case 2:
                        case 3:
                        case 4:
                            switch (heightDepthPoints)
                            {
                                case HeightDepthPoints.Minimum:
                                case HeightDepthPoints.Surface:
                                case HeightDepthPoints.Periscope:
                                    reductionPerc = 20.0;
                                    break;
                                case HeightDepthPoints.SubSearch:
                                    reductionPerc = 30.0;
                                    break;
                                case HeightDepthPoints.SubDeep:
                                case HeightDepthPoints.Deploy:
                                    reductionPerc = 0;
                                    break;
                            }
                            break;
                    }
                    break;
            }
            // Across the whole table the highest value is 70, for single-engine aircraft at load
            // levels 2 to 4 in the lowest bands.
            return reductionPerc;
        }
        /// <summary>
        /// Each unit type starts at its generic "Other" sub-type and is upgraded by the first
        /// matching role in the order checked. A unit supporting several roles takes the earlier
        /// one. Unit types not listed stay at UnitSubType.Other.
        /// </summary>
        public UnitSubType GetUnitSubType()
        {
            UnitSubType unitSubType = UnitSubType.Other;
            switch (UnitClass.UnitType)
            {
                case UnitType.Submarine:
                    unitSubType = UnitSubType.SubOther;
                    // For submarines anti-submarine wins over both missile roles. A sub with
                    // AntiSubmarine and USubMissileRemoteControl is classed SubAttackGroup.
                    if (SupportsRole(Role.AntiSubmarine))
                    {
                        unitSubType = UnitSubType.SubAttackGroup;
                    }
                    else if (SupportsRole(Role.USubMissileRemoteControl))
                    {
                        unitSubType = UnitSubType.SubCruiseMissile;
                    }
                    else if (SupportsRole(Role.USubMissileSelfGuided))
                    {
                        unitSubType = UnitSubType.SubBallisticMissile;
                    }
                    break;
                case UnitType.Ship:
                    unitSubType = UnitSubType.SurfaceOther;
                    if (SupportsRole(Role.USurfaceWarfare) || SupportsRole(Role.UFleetTransportation) || SupportsRole(Role.USurfaceMissileSelfGuided))
                    {
                        unitSubType = UnitSubType.SurfaceAttackGroup;
                    }
                    else if (SupportsRole(Role.Minesweeping))
                    {
                        unitSubType = UnitSubType.SurfaceMineSweeper;
                    }
                    break;
                case UnitType.Aircraft:
                    unitSubType = UnitSubType.AirOther;
                    // A tanker that also supports surface warfare is still classed AirTanker,
                    // because refueling is tested first.
                    if (SupportsRole(Role.AerialRefueling))
                    {
                        unitSubType = UnitSubType.AirTanker;
                    }
                    else if (SupportsRole(Role.USurfaceWarfare) || SupportsRole(Role.UFleetTransportation) || SupportsRole(Role.USurfaceMissileSelfGuided))
                    {
                        unitSubType = UnitSubType.AirAttackStrike;
                    }
                    break;
                case UnitType.CivilianShip:
                    unitSubType = UnitSubType.CivilianOther;
                    break;
                case UnitType.Farp:
                    unitSubType = UnitSubType.FarpOther;
                    break;
                case UnitType.Decoy:
                    unitSubType = UnitSubType.DecoyOther;
                    break;
                case UnitType.Helicopter:
                    unitSubType = UnitSubType.HelicopterOther;
                    if (SupportsRole(Role.AntiSubmarine))
                    {
                        unitSubType = UnitSubType.HelicopterAntiSub;
                    }
                    break;
            }
            return unitSubType;
        }
        /// <summary>
        /// Passes the arguments straight to GetUnitEngagementStatus and returns its result
        /// unchanged.
        /// </summary>
        public EngagementStatus GetBestAvailableWeapon(string weaponClassId, DetectedUnit detectedUnit, bool primaryWeaponOnly)
        {
            EngagementStatus status = GetUnitEngagementStatus(weaponClassId, detectedUnit, primaryWeaponOnly);
            return status;
        }
        /// <summary>
        /// Builds one out-of-fuel report for the missile's owner and a copy for the targeted
        /// player. It only does so when the unit is a MissileUnit with a target. The report records
        /// no hit and no damage.
        /// </summary>
        private void CreateBattleDamageReportOutOfFuel()
        {
            // If we dont have a target unit there is nothing to report
            if (TargetDetectedUnit == null) return;

            // We only need to Report out of fuel events for missiles
            if (!(this is MissileUnit))
            {
                return;
            }

            // The report is filled in fully before it is cloned, so both players start from the
            // same data.
            var report = new BattleDamageReport();

            report.IsTargetHit = false;
            report.DamagePercent = 0;
            report.GameTimeSec = GameManager.Instance.Game.GameWorldTimeSec;
            report.IsTargetPlatformDestroyed = false;
            report.MissileId = this.Id;
            report.IsMissileOutOfFuel = true;

            // The target's real unit may be null. In that case the damaged player's id and the
            // target name are left unset, while the detected-unit id is still recorded.
            BaseUnit targetUnit = TargetDetectedUnit.RefersToUnit;

            // The MissileUnit that ran out of fuel
            MissileUnit missileThatWasFined = this as MissileUnit;

            // Launch platform fields are copied only when both the platform and its class are
            // present.
            report.WeaponClassId = missileThatWasFined.WeaponClassId;
            if (missileThatWasFined.LaunchPlatform != null && missileThatWasFined.LaunchPlatform.UnitClass != null)
            {
                report.PlatformInflictingDamageClassId = missileThatWasFined.LaunchPlatform.UnitClass.Id;
                report.PlatformInflictingDamageId = missileThatWasFined.LaunchPlatform.Id;
                report.PlatformInflictingDamageUnitName = missileThatWasFined.LaunchPlatform.Name;
            }

            report.MissileId = missileThatWasFined.Id;
            report.WeaponClassId = missileThatWasFined.WeaponClassId;
            report.PlayerInflictingDamageId = (missileThatWasFined.OwnerPlayer.Id); // The player Id of the missile/torpedo 
            report.TargetPlatformId = TargetDetectedUnit.Id;

            if (targetUnit != null)
            {
                report.PlayerSustainingDamageId = targetUnit.OwnerPlayer.Id;  // The player Id of the player you fired at
                report.TargetPlatformUnitName = targetUnit.Name;
            }


            if ((Position) != null)
            {
                report.Position = GetPositionInfo();
            }

            // Priority and message are set before cloning, so the enemy copy has the same ones.
            UpdateDamageReportPriorityAndMessage(report);

            // This is the copy of the report we are sending to the enemy player
            BattleDamageReport outOfFuelReportForEnemy = report.Clone();


            // If the targeted player cannot currently see the launching unit, the data about the
            // attacking platform is removed from that player's copy.
            if (!TargetDetectedUnit.OwnerPlayer.CanCurrentlySeeEnemyUnit(missileThatWasFined.LaunchedFromUnit))
            {
                outOfFuelReportForEnemy.RemoveAttackingPlatformData();
            }

            // Both reports are added to the players' lists before the enemy copy's ids are changed
            // below. Sending happens only after those changes.
            OwnerPlayer.BattleDamageReports.Add(report);
            TargetDetectedUnit.OwnerPlayer.BattleDamageReports.Add(outOfFuelReportForEnemy);

            // Need to add a detected unit for the player that is firing on us that was not present when the report was created
            DetectedUnit newDetected = TargetDetectedUnit.OwnerPlayer.GetDetectedUnitByUnitId(outOfFuelReportForEnemy.PlatformInflictingDamageId);
            // Real unit ids in the enemy copy are replaced by the targeted player's own
            // detected-unit ids for the launching platform and the missile, when that player has a
            // matching detection. Otherwise the ids are left as they are.
            if (newDetected != null)
            {
                outOfFuelReportForEnemy.PlatformInflictingDamageId = newDetected.Id;
            }
            DetectedUnit newMissileDetected = TargetDetectedUnit.OwnerPlayer.GetDetectedUnitByUnitId(Id);
            if (newMissileDetected != null)
            {
                outOfFuelReportForEnemy.MissileId = newMissileDetected.Id;
            }

            // Each player is sent their own version: the owner gets the original and the targeted
            // player gets the copy.
            OwnerPlayer.SendNewBattleDamageReport(report);
            TargetDetectedUnit.OwnerPlayer.SendNewBattleDamageReport(outOfFuelReportForEnemy);
        }
        #region Private/Protected methods
        /// <summary>
        /// A carrier counts as ready when it is not marked for deletion and has a hangar that will
        /// be ready within 60 seconds. Its runway style must also be at least the one this aircraft
        /// requires. All four conditions must hold.
        /// </summary>
        bool IsCarrierReadyForAircraft(BaseUnit u)
        {
            // We need to make sure that the CarriedRunwayStyle for a carried plane is a good combination with a unit carrying it
            bool cond = u.IsMarkedForDeletion == false && u.AircraftHangar != null && u.AircraftHangar.ReadyInSec < 60 && u.UnitClass.CarriedRunwayStyle >= this.UnitClass.RequiredRunwayStyle;
            return cond;
        }
        #endregion
    }
    /// <summary>
    /// Holds the capacity limits of an aircraft hangar type. Every property is virtual, and the
    /// class is marked serializable.
    /// </summary>
    [Serializable]
    public class AircraftHangarClass
    {
        public AircraftHangarClass()
        {
        }
        public virtual string Id
        {
            get;
            set;
        }
        public virtual int MaxAircraftReadyForTakeoff
        {
            get;
            set;
        }
        public virtual int MaxAircraftTanking
        {
            get;
            set;
        }
        public virtual int MaxAircraftStorage
        {
            get;
            set;
        }
        public virtual int MaxAircraft
        {
            get
            {
                // The total is the sum of the three capacities, for example 4 ready, 10 stored and
                // 2 tanking gives 16. The total has no setter and always follows the other three.
                return MaxAircraftReadyForTakeoff + MaxAircraftStorage + MaxAircraftTanking;
            }
        }
    }
}
