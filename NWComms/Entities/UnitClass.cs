using System.Collections.Generic;
using System;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A kind of unit (ship, submarine, aircraft, base, missile...) and what all units of the kind
    /// share, as the data files describe it.
    /// </summary>
    public class UnitClass : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableUnitClass; }
        }

        #region Properties

        public string Id { get; set; }
        public string UnitClassShortName { get; set; }
        public string UnitClassLongName { get; set; }
        public string UnitModelFileName { get; set; }
        public UnitType UnitType { get; set; }
        public List<Role> UnitRoles { get; set; } = new List<Role>();
        public DetectionClassification DetectionClassification { get; set; }

        public bool IsAircraft { get; set; }
        public bool IsJetAircraft { get; set; }
        public bool IsSurfaceShip { get; set; }
        public bool IsSubmarine { get; set; }
        public bool IsLandbased { get; set; }
        public bool IsFixed { get; set; }
        public bool IsMissileOrTorpedo { get; set; }
        public bool IsBallistic { get; set; }

        public double LengthM { get; set; }
        public double WidthM { get; set; }
        public double HeightM { get; set; }
        public int MaxHitpoints { get; set; }
        public int StabilityBonus { get; set; }
        public PropulsionSystem PropulsionSystem { get; set; }
        public SonarNoiseLevel NoiseLevel { get; set; }
        public RadarCrossSectionSize RadarCrossSectionSize { get; set; }
        public bool IsAlwaysVisibleForEnemy { get; set; }
        public bool IsEsmShielded { get; set; }
        public bool IsIrShielded { get; set; }
        public bool CanBeTargeted { get; set; } = true;

        public double MinSpeedKph { get; set; }
        public double CruiseSpeedKph { get; set; }
        public double MilitaryMaxSpeedKph { get; set; }
        public double MaxSpeedKph { get; set; }
        public double MaxAccelerationKphSec { get; set; }
        public double MaxDecelerationKphSec { get; set; }
        public double TurnRangeDegrSec { get; set; }
        public double MaxClimbrateMSec { get; set; }
        public double MaxFallMSec { get; set; }
        public double LowestOperatingHeightM { get; set; }
        public double HighestOperatingHeightM { get; set; }
        public double MaxRangeCruiseM { get; set; }
        /// <summary>Seconds a missile, torpedo or sonobuoy lasts; 0 for no limit.</summary>
        public double TimeToLiveSec { get; set; }

        public bool CanRefuelInAir { get; set; }
        public bool CanCarryUnits { get; set; }
        public int MaxCarriedUnitsTotal { get; set; }
        public int MaxSimultanousTakeoffs { get; set; }
        /// <summary>The runway a carrier or base offers; 0 for none, higher takes more aircraft.</summary>
        public int CarriedRunwayStyle { get; set; }
        /// <summary>The runway an aircraft needs; it can land where CarriedRunwayStyle is at least this.</summary>
        public int RequiredRunwayStyle { get; set; }
        public bool HasAirAirRoleAircraftSlots { get; set; }
        public bool HasAirGroundRoleAircraftSlots { get; set; }

        public List<UnitClassWeaponLoads> WeaponLoads { get; set; } = new List<UnitClassWeaponLoads>();
        public List<WeaponStoreEntry> CarriedWeaponStores { get; set; } = new List<WeaponStoreEntry>();
        public List<string> SensorClassIds { get; set; } = new List<string>();

        #endregion

        #region Speeds and heights

        // The speeds (km/h) and heights (m) below are the ones the client's move panel shows.
        static readonly HeightDepthPoints[] _Heights =
        {
            HeightDepthPoints.Ground, HeightDepthPoints.LowAltitude, HeightDepthPoints.MediumAltitude,
            HeightDepthPoints.HighAltitude, HeightDepthPoints.Orbital
        };
        static readonly double[] _HeightsM = { 10, 100, 2000, 7500, 10500 };
        static readonly HeightDepthPoints[] _Depths =
        {
            HeightDepthPoints.Surface, HeightDepthPoints.ThermalLayer, HeightDepthPoints.UpperLayer,
            HeightDepthPoints.Littoral, HeightDepthPoints.MidLayer, HeightDepthPoints.BottomLayer, HeightDepthPoints.DeepFloor
        };
        static readonly double[] _DepthsM = { 0, -10, -50, -100, -700, -1000, -5000 };

        /// <summary>
        /// Each speed step with its speed for this class, slowest first. A step a unit of the
        /// class cannot hold is left out; Stopped is in only for units that can stop.
        /// </summary>
        List<KeyValuePair<UnitSpeedType, double>> GetSpeedSteps()
        {
            var steps = new List<KeyValuePair<UnitSpeedType, double>>();
            if (MaxSpeedKph <= 0)
                return steps;
            if (MinSpeedKph <= 0)
                steps.Add(new KeyValuePair<UnitSpeedType, double>(UnitSpeedType.Stopped, 0));
            AddSpeedStep(steps, UnitSpeedType.Slow, 5);
            AddSpeedStep(steps, UnitSpeedType.Loiter, Math.Max(10, MinSpeedKph));
            AddSpeedStep(steps, UnitSpeedType.Cruise, CruiseSpeedKph / 2);
            AddSpeedStep(steps, UnitSpeedType.AboveCruise, CruiseSpeedKph);
            AddSpeedStep(steps, UnitSpeedType.Military, MilitaryMaxSpeedKph);
            AddSpeedStep(steps, UnitSpeedType.Max, MaxSpeedKph);
            return steps;
        }

        void AddSpeedStep(List<KeyValuePair<UnitSpeedType, double>> steps, UnitSpeedType speedType, double speedKph)
        {
            if (speedKph > 0 && speedKph >= MinSpeedKph && speedKph <= MaxSpeedKph)
                steps.Add(new KeyValuePair<UnitSpeedType, double>(speedType, speedKph));
        }

        public List<UnitSpeedType> GetPossibleSpeedTypes()
        {
            return GetSpeedSteps().ConvertAll(s => s.Key);
        }

        /// <summary>The fastest speed step not faster than the speed; Stopped below the slowest.</summary>
        public UnitSpeedType GetSpeedTypeFromKph(double speedKph)
        {
            UnitSpeedType speedType = UnitSpeedType.Stopped;
            foreach (KeyValuePair<UnitSpeedType, double> step in GetSpeedSteps())
            {
                if (step.Value <= speedKph + 0.5)
                    speedType = step.Key;
            }
            return speedType;
        }

        /// <summary>
        /// The heights (for aircraft) or depths (for submarines) a unit of the class can go to;
        /// Surface alone for the others.
        /// </summary>
        public List<HeightDepthPoints> GetPossibleHeightDepth()
        {
            var points = new List<HeightDepthPoints>();
            if (IsAircraft && !IsMissileOrTorpedo)
            {
                points.Add(HeightDepthPoints.Atmosphere);
                for (int i = _Heights.Length - 1; i >= 0; i--)
                {
                    if (_HeightsM[i] >= LowestOperatingHeightM && _HeightsM[i] <= HighestOperatingHeightM)
                        points.Add(_Heights[i]);
                }
            }
            else if (IsSubmarine)
            {
                for (int i = 0; i < _Depths.Length; i++)
                {
                    if (_DepthsM[i] >= LowestOperatingHeightM)
                        points.Add(_Depths[i]);
                }
            }
            else
                points.Add(HeightDepthPoints.Surface);
            return points;
        }

        #endregion

        public override string ToString()
        {
            return "UnitClass " + Id;
        }
    }
}
