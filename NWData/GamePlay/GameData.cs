using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// The game's data, read from the data folder through SerializationHelper: classes of
    /// units, weapons and sensors, formations, countries, scenarios, campaigns and dialog
    /// characters; and the users, with the scenarios they have played, in the user data folder.
    /// Each list is replaced whole when read, so the client may read the lists while a game runs.
    /// </summary>
    public class GameData
    {
        public const string UsersFileName = "Users.xml";

        readonly object _UsersLock = new object();
        List<User> _Users;

        #region Lists

        public List<UnitClass> UnitClasses { get; private set; } = new List<UnitClass>();

        public List<WeaponClass> WeaponClasses { get; private set; } = new List<WeaponClass>();

        public List<SensorClass> SensorClasses { get; private set; } = new List<SensorClass>();

        public List<Formation> Formations { get; private set; } = new List<Formation>();

        public List<Country> Countries { get; private set; } = new List<Country>();

        public List<GameScenario> Scenarios { get; private set; } = new List<GameScenario>();

        public List<Campaign> Campaigns { get; private set; } = new List<Campaign>();

        public List<DialogCharacter> DialogCharacters { get; private set; } = new List<DialogCharacter>();

        #endregion

        #region Loading

        /// <summary>Reads every file of the data folder.</summary>
        public void InitAllClassData()
        {
            UnitClasses = SerializationHelper.Load<List<UnitClass>>("UnitClasses.xml") ?? new List<UnitClass>();
            WeaponClasses = SerializationHelper.Load<List<WeaponClass>>("WeaponClasses.xml") ?? new List<WeaponClass>();
            SensorClasses = SerializationHelper.Load<List<SensorClass>>("SensorClasses.xml") ?? new List<SensorClass>();
            Formations = SerializationHelper.Load<List<Formation>>("Formations.xml") ?? new List<Formation>();
            Countries = SerializationHelper.Load<List<Country>>("Countries.xml") ?? new List<Country>();
            Scenarios = SerializationHelper.Load<List<GameScenario>>("Scenarios.xml") ?? new List<GameScenario>();
            Campaigns = SerializationHelper.Load<List<Campaign>>("Campaigns.xml") ?? new List<Campaign>();
            DialogCharacters = SerializationHelper.Load<List<DialogCharacter>>("DialogCharacters.xml") ?? new List<DialogCharacter>();
        }

        /// <summary>Reads every file of the data folder, and the users.</summary>
        public void InitAllData()
        {
            InitAllClassData();
            lock (_UsersLock)
            {
                _Users = null;
            }
        }

        #endregion

        #region Look-ups

        public UnitClass GetUnitClassById(string id)
        {
            return UnitClasses.Find(c => c.Id == id);
        }

        public WeaponClass GetWeaponClassById(string id)
        {
            return WeaponClasses.Find(c => c.Id == id);
        }

        public SensorClass GetSensorClassById(string id)
        {
            return SensorClasses.Find(c => c.Id == id);
        }

        public Formation GetFormationById(string id)
        {
            return Formations.Find(f => f.Id == id);
        }

        public Country GetCountryById(string id)
        {
            return Countries.Find(c => c.Id == id);
        }

        public GameScenario GetGameScenarioById(string id)
        {
            return Scenarios.Find(s => s.Id == id);
        }

        public Campaign GetCampaignById(string id)
        {
            return Campaigns.Find(c => c.Id == id);
        }

        public DialogCharacter GetDialogCharacterById(string id)
        {
            return DialogCharacters.Find(c => c.Id == id);
        }

        public UnitClassWeaponLoads GetWeaponLoadByName(string unitClassId, string weaponLoadName)
        {
            UnitClass unitClass = GetUnitClassById(unitClassId);
            if (unitClass == null || weaponLoadName == null)
            {
                return null;
            }
            return unitClass.WeaponLoads.Find(l => l.Name.Trim() == weaponLoadName.Trim());
        }

        public UnitClassWeaponLoads GetWeaponLoadByType(string unitClassId, WeaponLoadType weaponLoadType, WeaponLoadModifier weaponLoadModifier)
        {
            UnitClass unitClass = GetUnitClassById(unitClassId);
            return unitClass == null ? null : unitClass.WeaponLoads.Find(l => l.WeaponLoadType == weaponLoadType);
        }

        #endregion

        #region Users

        public User GetUserById(string id)
        {
            lock (_UsersLock)
            {
                return GetUsers().Find(u => u.Id == id);
            }
        }

        /// <summary>Records that the user has played the scenario (in the campaign) and saves the users.</summary>
        public void AddUserPlayedScenario(string userId, string campaignId, string scenarioId)
        {
            lock (_UsersLock)
            {
                List<User> users = GetUsers();
                User user = users.Find(u => u.Id == userId);
                if (user == null)
                {
                    user = new User { Id = userId };
                    users.Add(user);
                }
                if (!user.UserPlayedScenarios.Exists(s => s.CampaignId == campaignId && s.ScenarioId == scenarioId))
                {
                    user.UserPlayedScenarios.Add(new UserPlayedScenario { CampaignId = campaignId, ScenarioId = scenarioId });
                }
                SerializationHelper.SaveUserData(UsersFileName, users);
            }
        }

        List<User> GetUsers()
        {
            if (_Users == null)
            {
                _Users = SerializationHelper.LoadUserData<List<User>>(UsersFileName) ?? new List<User>();
            }
            return _Users;
        }

        #endregion

        #region Units

        /// <summary>
        /// Creates a unit of the class for the player (and the group, if given) with its sensors,
        /// hangar, stores and, when setDefaultWeaponLoad, the class's first weapon load. A unit
        /// placed in the world gets a copy of the position; otherwise it has none (it is carried).
        /// </summary>
        public BaseUnit CreateUnit(Player player, Group group, string unitClassId, string unitName, Position position,
                                   bool setDefaultWeaponLoad, bool isPlacedInWorld)
        {
            UnitClass unitClass = GetUnitClassById(unitClassId);
            if (unitClass == null)
            {
                GameManager.Instance.Log.LogError("CreateUnit: no unit class " + unitClassId);
                return null;
            }

            BaseUnit unit;
            if (unitClass.UnitType == UnitType.Mine)
            {
                unit = new Mine();
            }
            else if (unitClass.UnitType == UnitType.Sonobuoy)
            {
                unit = new Sonobuoy();
            }
            else if (unitClass.IsMissileOrTorpedo)
            {
                unit = new MissileUnit();
            }
            else if (unitClass.IsAircraft)
            {
                unit = new AircraftUnit();
            }
            else
            {
                unit = new BaseUnit();
            }

            unit.Id = GameManager.Instance.GetNewId();
            unit.UnitClass = unitClass;
            unit.OwnerPlayer = player;
            unit.Name = string.IsNullOrEmpty(unitName) ? unitClass.UnitClassShortName + " " + unit.Id : unitName;
            unit.HitPoints = unitClass.MaxHitpoints;
            unit.TimeToLiveSec = unitClass.TimeToLiveSec;
            unit.MaxRangeCruiseM = unitClass.MaxRangeCruiseM;
            unit.WeaponOrders = player == null ? WeaponOrders.WEAPON_SELF_DEFENCE : player.DefaultWeaponOrders;
            if (unitClass.IsAircraft && !unitClass.IsMissileOrTorpedo)
            {
                unit.UserDefinedSpeed = UnitSpeedType.AboveCruise;
            }

            if (isPlacedInWorld && position != null)
            {
                unit.Position = position.Clone();
                if (!unit.Position.HasHeightOverSeaLevel)
                {
                    unit.Position.HeightOverSeaLevelM = 0;
                }
                if (!unit.Position.HasBearing)
                {
                    unit.Position.BearingDeg = 0;
                }
            }

            foreach (string sensorClassId in unitClass.SensorClassIds)
            {
                SensorClass sensorClass = GetSensorClassById(sensorClassId);
                if (sensorClass == null)
                {
                    GameManager.Instance.Log.LogError("CreateUnit: no sensor class " + sensorClassId);
                    continue;
                }
                BaseSensor sensor = sensorClass.SensorType == SensorType.Sonar ? new Sonar() : new BaseSensor();
                sensor.SensorClass = sensorClass;
                sensor.IsOperational = !sensorClass.IsDeployableSensor;
                sensor.IsActive = sensorClass.SensorType == SensorType.Radar;
                unit.RegisterComponent(sensor, sensorClass.SensorClassName);
            }

            foreach (WeaponStoreEntry store in unitClass.CarriedWeaponStores)
            {
                unit.CarriedWeaponStores.Add(new WeaponStoreEntry { WeaponClassId = store.WeaponClassId, Count = store.Count });
            }

            if (unitClass.CanCarryUnits)
            {
                unit.AircraftHangar = new AircraftHangar();
                unit.RegisterComponent(unit.AircraftHangar, "Hangar");
            }

            if (setDefaultWeaponLoad && unitClass.WeaponLoads.Count > 0)
            {
                unit.SetWeaponLoad(unitClass.WeaponLoads[0]);
            }
            else
            {
                unit.RoleList.AddRange(unitClass.UnitRoles);
            }

            if (player != null)
            {
                player.Units.Add(unit);
            }
            if (group != null)
            {
                group.AddUnit(unit);
            }
            unit.SetDirty(DirtyStatus.IsDirtyNew);
            return unit;
        }

        #endregion
    }
}
