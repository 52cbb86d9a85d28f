using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// A side of a game, played by a person (through a client) or by the computer: its units
    /// and groups, what it has detected, its battle reports, objectives and settings.
    /// </summary>
    public class Player
    {
        /// <summary>A detected unit not seen again for this long is lost.</summary>
        public const double DetectionLostAfterSec = 30;

        /// <summary>A sensor identifies what it detects within this part of its range.</summary>
        public const double IdentificationRangeFraction = 0.5;

        public Player()
        {
            Id = GameManager.Instance.GetNewId();
            AIHandler = new AIHandler(this);
            DefaultWeaponOrders = WeaponOrders.WEAPON_SELF_DEFENCE;
            IsPlayerPermittedToOpenFire = true;
            IsAllUnknownContactsHostile = true;
            IsAutomaticallyEvadingAttacks = true;
        }

        #region Properties

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>The scenario player (side) this player plays.</summary>
        public string ScenarioPlayerId { get; set; }

        public string AllianceId { get; set; }

        public string CountryId { get; set; }

        public bool IsComputerPlayer { get; set; }

        /// <summary>The player takes part in winning and losing.</summary>
        public bool IsCompetitivePlayer { get; set; }

        /// <summary>The id of the player's client connection; 0 while no client plays it.</summary>
        public int TcpPlayerIndex { get; set; }

        /// <summary>The user (of GameData) the client plays as; the scenarios played are recorded for it.</summary>
        public string UserId { get; set; }

        public bool IsAdministrator { get; set; }

        /// <summary>The player's client has loaded the game view and receives the game's state.</summary>
        public bool IsClientReady { get; set; }

        public AIHandler AIHandler { get; set; }

        public List<BaseUnit> Units { get; } = new List<BaseUnit>();

        public List<Group> Groups { get; } = new List<Group>();

        public List<DetectedUnit> DetectedUnits { get; } = new List<DetectedUnit>();

        public List<DetectedGroup> DetectedGroups { get; } = new List<DetectedGroup>();

        public List<BattleDamageReport> BattleDamageReports { get; } = new List<BattleDamageReport>();

        public List<PlayerObjective> Objectives { get; } = new List<PlayerObjective>();

        /// <summary>The tutorial's steps still to do, the first the one the client was sent last.</summary>
        public List<GameUiControl> TutorialSteps { get; set; } = new List<GameUiControl>();

        /// <summary>Messages for the player's client, in the order they were sent.</summary>
        public List<IMarshallable> MessagesToSend { get; } = new List<IMarshallable>();

        public List<Player> Enemies
        {
            get { return GameManager.Instance.Game.Players.Where(IsEnemy).ToList(); }
        }

        public WeaponOrders DefaultWeaponOrders { get; set; }

        public bool IsPlayerPermittedToOpenFire { get; set; }

        public bool IsAllUnknownContactsHostile { get; set; }

        public bool IsAutomaticallyEvadingAttacks { get; set; }

        public bool IsAutomaticallyRespondingToActiveSensor { get; set; }

        public bool IsAutomaticallyChangingTimeOnDetection { get; set; }

        public bool IsAutomaticallyChangingTimeOnBattleReport { get; set; }

        public bool IsAutomaticallyChangingTimeOnNoOrder { get; set; }

        /// <summary>The time compression to slow to on a new detection, when changing automatically.</summary>
        public int TimeCompressionOnDetection { get; set; } = 1;

        public int TimeCompressionOnBattleReport { get; set; } = 1;

        public int TimeCompressionOnNoOrder { get; set; } = 1;

        public bool HasPlayerBeenFiredUpon { get; set; }

        public bool HasPlayerWonGame { get; set; }

        public bool HasPlayerLostGame { get; set; }

        #endregion

        #region Messages

        public void Send(IMarshallable message)
        {
            MessagesToSend.Add(message);
        }

        public void SendNewBattleDamageReport(BattleDamageReport report)
        {
            Send(report);
        }

        #endregion

        #region Client

        /// <summary>
        /// Takes over the client (and its settings) of the other player, which leaves the client;
        /// the player keeps the other's id, so the client's player id does not change.
        /// </summary>
        public void TakeClientFrom(Player player)
        {
            Id = player.Id;
            Name = player.Name;
            UserId = player.UserId;
            TcpPlayerIndex = player.TcpPlayerIndex;
            IsAdministrator = player.IsAdministrator;
            IsClientReady = player.IsClientReady;
            IsComputerPlayer = false;
            DefaultWeaponOrders = player.DefaultWeaponOrders;
            IsAllUnknownContactsHostile = player.IsAllUnknownContactsHostile;
            IsAutomaticallyEvadingAttacks = player.IsAutomaticallyEvadingAttacks;
            IsAutomaticallyRespondingToActiveSensor = player.IsAutomaticallyRespondingToActiveSensor;
            IsAutomaticallyChangingTimeOnDetection = player.IsAutomaticallyChangingTimeOnDetection;
            IsAutomaticallyChangingTimeOnBattleReport = player.IsAutomaticallyChangingTimeOnBattleReport;
            IsAutomaticallyChangingTimeOnNoOrder = player.IsAutomaticallyChangingTimeOnNoOrder;
            TimeCompressionOnDetection = player.TimeCompressionOnDetection;
            TimeCompressionOnBattleReport = player.TimeCompressionOnBattleReport;
            TimeCompressionOnNoOrder = player.TimeCompressionOnNoOrder;

            player.Id = GameManager.Instance.GetNewId();
            player.TcpPlayerIndex = 0;
            player.IsClientReady = false;
            player.IsAdministrator = false;
            player.IsComputerPlayer = true;
        }

        public PlayerInfo GetPlayerInfo()
        {
            return new PlayerInfo
            {
                Id = Id,
                Name = Name,
                ScenarioPlayerId = ScenarioPlayerId,
                IsAdministrator = IsAdministrator,
                IsPlayerPermittedToOpenFire = IsPlayerPermittedToOpenFire,
                HasPlayerWonGame = HasPlayerWonGame,
                HasPlayerLostGame = HasPlayerLostGame,
                DefaultWeaponOrders = DefaultWeaponOrders,
                IsAllUnknownContactsHostile = IsAllUnknownContactsHostile,
                IsAutomaticallyEvadingAttacks = IsAutomaticallyEvadingAttacks,
                IsAutomaticallyRespondingToActiveSensor = IsAutomaticallyRespondingToActiveSensor,
                IsAutomaticallyChangingTimeOnDetection = IsAutomaticallyChangingTimeOnDetection,
                IsAutomaticallyChangingTimeOnBattleReport = IsAutomaticallyChangingTimeOnBattleReport,
                IsAutomaticallyChangingTimeOnNoOrder = IsAutomaticallyChangingTimeOnNoOrder,
                TimeCompressionOnDetection = TimeCompressionOnDetection,
                TimeCompressionOnBattleReport = TimeCompressionOnBattleReport,
                TimeCompressionOnNoOrder = TimeCompressionOnNoOrder,
                PlayerObjectives = Objectives.ToList()
            };
        }

        #endregion

        #region Look-ups

        public bool IsEnemy(Player player)
        {
            return player != null && player != this && player.AllianceId != AllianceId;
        }

        public BaseUnit GetUnitById(string unitId)
        {
            return Units.FirstOrDefault(u => u.Id == unitId);
        }

        public Group GetGroupById(string groupId)
        {
            return Groups.FirstOrDefault(g => g.Id == groupId);
        }

        public DetectedUnit GetDetectedUnitById(string detectedUnitId)
        {
            return DetectedUnits.FirstOrDefault(d => d.Id == detectedUnitId && !d.IsMarkedForDeletion);
        }

        public DetectedUnit GetDetectedUnitByUnitId(string unitId)
        {
            return DetectedUnits.FirstOrDefault(d => !d.IsMarkedForDeletion && d.RefersToUnit != null && d.RefersToUnit.Id == unitId);
        }

        public bool CanCurrentlySeeEnemyUnit(BaseUnit unit)
        {
            return unit != null && GetDetectedUnitByUnitId(unit.Id) != null;
        }

        /// <summary>
        /// The player's units that support all the roles (and are of the class, if given),
        /// nearest to the coordinate first; carried units count from their carrier's place.
        /// </summary>
        public List<BaseUnit> FindAllAvailableUnitRole(Coordinate coordinate, List<Role> roles, string unitClassId,
                                                       bool includeCarriedUnits, bool isReadyOnly)
        {
            return Units.Where(u => !u.IsMarkedForDeletion && u.SupportsRole(roles) &&
                                    (string.IsNullOrEmpty(unitClassId) || u.UnitClass.Id == unitClassId) &&
                                    (u.CarriedByUnit == null ? u.Position != null : includeCarriedUnits && u.CarriedByUnit.Position != null) &&
                                    (!isReadyOnly || u.IsReady))
                        .OrderBy(u => MapHelper.CalculateDistanceApproxM(coordinate, (u.Position ?? u.CarriedByUnit.Position).Coordinate))
                        .ToList();
        }

        /// <summary>The player's units in the world that support the role, within the radius, nearest first.</summary>
        public IList<BaseUnit> GetUnitsInAreaByRole(Role role, Coordinate coordinate, double radiusM)
        {
            return Units.Where(u => !u.IsMarkedForDeletion && u.Position != null && u.SupportsRole(role))
                        .Select(u => new { Unit = u, DistanceM = MapHelper.CalculateDistanceM(coordinate, u.Position.Coordinate) })
                        .Where(u => u.DistanceM <= radiusM)
                        .OrderBy(u => u.DistanceM)
                        .Select(u => u.Unit)
                        .ToList();
        }

        #endregion

        #region Detections

        /// <summary>
        /// Records that a sensor of the player's has detected the unit at the distance, and
        /// returns the player's detection of it.
        /// </summary>
        public DetectedUnit RegisterDetection(BaseUnit unit, BaseSensor sensor, double distanceM)
        {
            Game game = GameManager.Instance.Game;
            DetectedUnit detectedUnit = GetDetectedUnitByUnitId(unit.Id);
            if (detectedUnit == null)
            {
                detectedUnit = new DetectedUnit(this, unit);
                DetectedUnits.Add(detectedUnit);
                Send(new GameStateInfo(sensor.SensorClass.SensorType == SensorType.Sonar
                                           ? (sensor.IsActive ? GameStateInfoType.SonarActiveDetection : GameStateInfoType.SonarPassiveDetection)
                                           : GameStateInfoType.RadarDetection, detectedUnit.Id, sensor.OwnerUnit.Id));
            }
            else
            {
                detectedUnit.SetDirty(DirtyStatus.Movement);
            }

            detectedUnit.Position = unit.Position;
            detectedUnit.LastDetectedGameWorldTimeSec = game.GameWorldTimeSec;
            if (!detectedUnit.IsIdentified && distanceM <= sensor.SensorClass.MaxRangeM * IdentificationRangeFraction)
            {
                detectedUnit.IsIdentified = true;
                detectedUnit.SetDirty(DirtyStatus.AttributesChanged);
            }
            if (detectedUnit.FriendOrFoeClassification == FriendOrFoe.Unknown && (detectedUnit.IsIdentified || IsAllUnknownContactsHostile))
            {
                detectedUnit.FriendOrFoeClassification = FriendOrFoe.Foe;
                detectedUnit.SetDirty(DirtyStatus.AttributesChanged);
            }

            detectedUnit.DetectionSensors.RemoveAll(s => s.PlatformId == sensor.OwnerUnit.Id && s.SensorName == sensor.Name);
            detectedUnit.DetectionSensors.Add(new DetecedUnitSensorInfo
            {
                PlatformId = sensor.OwnerUnit.Id,
                PlatformName = sensor.OwnerUnit.Name,
                SensorName = sensor.Name,
                DetectedGameWorldTimeSec = game.GameWorldTimeSec,
                DistanceToTargetM = distanceM
            });

            if (unit.Group != null && unit.Group.Units.Count > 1 && detectedUnit.DetectedGroup == null)
            {
                DetectedGroup detectedGroup = DetectedGroups.FirstOrDefault(g => g.RefersToGroup == unit.Group && !g.IsMarkedForDeletion);
                if (detectedGroup == null)
                {
                    detectedGroup = new DetectedGroup(this, unit.Group);
                    DetectedGroups.Add(detectedGroup);
                }
                detectedGroup.DetectedUnits.Add(detectedUnit);
                detectedGroup.DirtySetting = DirtyStatus.IsDirty;
                detectedUnit.DetectedGroup = detectedGroup;
            }
            return detectedUnit;
        }

        /// <summary>
        /// Drops the detections of units that are gone (telling the client they were lost with
        /// the unit) or have not been seen for a while (telling it the track was lost).
        /// </summary>
        public void UpdateDetections()
        {
            double now = GameManager.Instance.Game.GameWorldTimeSec;
            foreach (DetectedUnit detectedUnit in DetectedUnits.ToList())
            {
                bool isGone = detectedUnit.RefersToUnit.IsMarkedForDeletion;
                if (!isGone && now - detectedUnit.LastDetectedGameWorldTimeSec <= DetectionLostAfterSec)
                {
                    continue;
                }
                detectedUnit.IsMarkedForDeletion = true;
                if (detectedUnit.Position != null)
                {
                    detectedUnit.Position = detectedUnit.Position.Clone();
                }
                DetectedUnits.Remove(detectedUnit);
                Send(new GameStateInfo(isGone ? GameStateInfoType.DetectedPlatformLost : GameStateInfoType.DetectionLost, detectedUnit.Id));

                DetectedGroup detectedGroup = detectedUnit.DetectedGroup;
                if (detectedGroup != null)
                {
                    detectedGroup.DetectedUnits.Remove(detectedUnit);
                    detectedGroup.DirtySetting = DirtyStatus.IsDirty;
                    if (detectedGroup.DetectedUnits.Count == 0)
                    {
                        detectedGroup.IsMarkedForDeletion = true;
                        DetectedGroups.Remove(detectedGroup);
                        Send(new GameStateInfo(GameStateInfoType.DetectedGroupLost, detectedGroup.Id));
                    }
                }
            }
        }

        public void RemoveTargettingForDetectedUnitAfterImpact(MissileUnit missileUnit, bool isTargetHit)
        {
            foreach (DetectedUnit detectedUnit in DetectedUnits)
            {
                detectedUnit.TargettingList.RemoveAll(t => t.Missile == missileUnit);
            }
        }

        #endregion

        #region Objectives

        /// <summary>Meets the objectives that wait for the signal, and brings the others up to date.</summary>
        public void ReceiveTriggerSignal(string signal)
        {
            foreach (PlayerObjective objective in Objectives.Where(o => !string.IsNullOrEmpty(o.TriggerSignal) && o.TriggerSignal == signal))
            {
                objective.CountCurrent = objective.CountDesired;
                objective.HasBeenTriggered = true;
            }
            if (TutorialSteps.Count > 0 && TutorialSteps[0].Tag == signal)
            {
                TutorialSteps.RemoveAt(0);
                SendTutorialSteps();
            }
            ExecuteEventTriggers();
        }

        /// <summary>
        /// Sends the tutorial's steps up to the first that waits for a trigger signal; the unit a
        /// step follows or selects goes by its id.
        /// </summary>
        public void SendTutorialSteps()
        {
            while (TutorialSteps.Count > 0)
            {
                GameUiControl step = TutorialSteps[0];
                BaseUnit unit = step.GameUiControlType == GameUiControlType.FollowPlayerUnit || step.GameUiControlType == GameUiControlType.SelectPlayerUnit
                    ? Units.FirstOrDefault(u => u.Name == step.Id) : null;
                Send(new GameUiControl { GameUiControlType = step.GameUiControlType, Id = unit != null ? unit.Id : step.Id, Tag = step.Tag, Position = step.Position });
                if (!string.IsNullOrEmpty(step.Tag))
                {
                    return;
                }
                TutorialSteps.RemoveAt(0);
            }
        }

        /// <summary>
        /// Brings the objectives up to date: each (but those met by a trigger signal) counts the
        /// enemy units (not weapons) the player has destroyed, and is met at its desired count.
        /// Meeting every primary (not passive) objective, the tutorial's steps done, wins the game,
        /// and losing every unit loses it; the competitive enemies then lose or win.
        /// </summary>
        public void ExecuteEventTriggers()
        {
            GameData gameData = GameManager.Instance.GameData;
            int destroyedCount = BattleDamageReports
                .Where(r => r.PlayerInflictingDamageId == Id && r.IsTargetPlatformDestroyed)
                .Where(r =>
                {
                    UnitClass unitClass = gameData.GetUnitClassById(r.TargetPlatformClassId);
                    return unitClass == null || !unitClass.IsMissileOrTorpedo;
                })
                .Select(r => r.TargetPlatformId).Distinct().Count();

            foreach (PlayerObjective objective in Objectives.Where(o => string.IsNullOrEmpty(o.TriggerSignal)))
            {
                objective.CountCurrent = System.Math.Min(destroyedCount, objective.CountDesired);
                if (!objective.HasBeenTriggered && objective.CountCurrent >= objective.CountDesired)
                {
                    objective.HasBeenTriggered = true;
                }
            }

            if (HasPlayerWonGame || HasPlayerLostGame)
            {
                return;
            }
            List<PlayerObjective> primary = Objectives.Where(o => !o.IsPassiveObjective).ToList();
            if (primary.Count > 0 && primary.All(o => o.HasBeenTriggered) && TutorialSteps.Count == 0)
            {
                EndGame(true);
            }
            else if (!Units.Any(u => !u.IsMarkedForDeletion && !u.UnitClass.IsMissileOrTorpedo &&
                                     u.UnitClass.UnitType != UnitType.Mine && u.UnitClass.UnitType != UnitType.Sonobuoy))
            {
                EndGame(false);
            }
        }

        void EndGame(bool hasWon)
        {
            HasPlayerWonGame = hasWon;
            HasPlayerLostGame = !hasWon;
            foreach (Player enemy in Enemies.Where(e => e.IsCompetitivePlayer && !e.HasPlayerWonGame && !e.HasPlayerLostGame))
            {
                enemy.HasPlayerWonGame = !hasWon;
                enemy.HasPlayerLostGame = hasWon;
            }
        }

        #endregion

        public string ToLongString()
        {
            var text = new StringBuilder();
            text.AppendFormat("[{0}] {1} side {2} ({3}){4} units: {5}", Id, Name, ScenarioPlayerId, AllianceId,
                              IsComputerPlayer ? " computer" : string.Empty, Units.Count);
            if (HasPlayerWonGame)
            {
                text.Append(" won");
            }
            if (HasPlayerLostGame)
            {
                text.Append(" lost");
            }
            return text.ToString();
        }
    }
}
