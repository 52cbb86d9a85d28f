using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Components;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A sensor of a unit. What it can detect depends on its type: radar sees what is above the
    /// surface, sonar what is in the water, ESM the units whose radar is on; the range shrinks
    /// with a target's size, noise and jamming.
    /// </summary>
    public class BaseSensor : BaseComponent
    {
        public SensorClass SensorClass { get; set; }

        /// <summary>Transmitting (for a sensor that can switch between active and passive).</summary>
        public bool IsActive { get; set; }

        public bool IsDamaged { get; set; }

        /// <summary>
        /// Tries to detect the enemy unit at the distance; a detection is handed to the owner's player.
        /// </summary>
        public virtual bool AttemptDetectUnit(BaseUnit unit, double distanceM)
        {
            if (unit == null || unit.Position == null || OwnerUnit == null || OwnerUnit.Position == null ||
                !OwnerUnit.OwnerPlayer.IsEnemy(unit.OwnerPlayer))
            {
                return false;
            }

            if (distanceM > GetDetectionRangeM(unit))
            {
                return false;
            }

            OwnerUnit.OwnerPlayer.RegisterDetection(unit, this, distanceM);
            return true;
        }

        /// <summary>How far this sensor can detect the unit now; 0 if it cannot.</summary>
        public virtual double GetDetectionRangeM(BaseUnit unit)
        {
            double rangeM = SensorClass.MaxRangeM;
            double targetHeightM = unit.ActualHeightOverSeaLevelM ?? 0;
            double ownHeightM = OwnerUnit.ActualHeightOverSeaLevelM ?? 0;

            switch (SensorClass.SensorType)
            {
                case SensorType.Radar:
                {
                    if ((SensorClass.IsPassiveActiveSensor && !IsActive) || targetHeightM < 0 || ownHeightM < -1)
                    {
                        return 0;
                    }
                    switch (unit.GetRadarCrossSectionSize())
                    {
                        case RadarCrossSectionSize.VerySmall:
                            rangeM *= 0.3;
                            break;
                        case RadarCrossSectionSize.Small:
                            rangeM *= 0.5;
                            break;
                        case RadarCrossSectionSize.Medium:
                            rangeM *= 0.75;
                            break;
                    }
                    return rangeM * (100.0 - OwnerUnit.GetDegradationFromJammingPercent(SensorType.Radar)) / 100.0;
                }

                case SensorType.Sonar:
                {
                    if (targetHeightM > 0 || ownHeightM > 0)
                    {
                        return 0;
                    }
                    if (SensorClass.IsPassiveActiveSensor && IsActive)
                    {
                        return rangeM;
                    }
                    return rangeM * NoiseRangeFactor(unit);
                }

                case SensorType.ESM:
                {
                    return unit.IsUsingActiveRadar() && ownHeightM >= 0 ? rangeM : 0;
                }
            }
            return 0;
        }

        /// <summary>A passive sonar hears a unit as far as its noise carries, the base noise hearing full range.</summary>
        static double NoiseRangeFactor(BaseUnit unit)
        {
            double factor = unit.GetCurrentNoiseLevelPercentage() / 200.0;
            return factor > 1 ? 1 : factor;
        }

        public virtual SensorInfo GetSensorInfo()
        {
            return new SensorInfo
            {
                Id = Id,
                SensorClassId = SensorClass.Id,
                SensorType = SensorClass.SensorType,
                IsActive = IsActive,
                IsOperational = IsOperational,
                IsDeployed = SensorClass.IsDeployableSensor && IsOperational,
                ReadyInSec = ReadyInSec
            };
        }
    }
}
