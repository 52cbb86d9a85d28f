/*
 * Holds one match's state and moves it forward in time. LoadScenario resets the players, clock and
 * start time from a GameScenario. It builds one computer-controlled Player per scenario player,
 * copies their objectives and creates their units group by group. UpdateGameWorld advances game
 * time in slices of at most MaxWorldStepSec; each slice updates all units, ages and expires area
 * effects on the shared blackboard, removes units marked for deletion and then refreshes
 * detections. GetJammingDegradationPercent reads the same blackboard effects that the world step
 * ages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// One match: its scenario, players and clock, and the world step that runs its units. (Its
    /// loop and its clients are in Game.Network.cs, their requests and orders in Game.Requests.cs.)
    /// </summary>
    public partial class Game
    {
        /// <summary>The longest step of the world in one go; longer steps are cut into such steps.</summary>
        public const double MaxWorldStepSec = 1.0;

        public Game()
        {
            // The id comes from the GameManager singleton, so GameManager.Instance must exist
            // before a Game is constructed.
            Id = GameManager.Instance.GetNewId();
            RealTimeCompressionFactor = 1;
            // Noon of the current day is only a default; LoadScenario replaces it when the
            // scenario gives a start date.
            GameStartTime = DateTime.Today.AddHours(12);
        }

        #region Properties

        public string Id { get; set; }

        public string GameName { get; set; }

        public int MinNonComputerPlayersToStartGame { get; set; }

        public int MaxNonComputerPlayers { get; set; }

        public List<Player> Players { get; } = new List<Player>();

        public GameScenario CurrentScenario { get; private set; }

        public int SkillLevel { get; set; }

        public string CampaignId { get; set; }

        public WeatherSystem WeatherSystem { get; set; } = new WeatherSystem();

        /// <summary>Game seconds since play started.</summary>
        public double GameWorldTimeSec { get; private set; }

        public DateTime GameStartTime { get; set; }

        public DateTime GameCurrentTime
        {
            // Derived on each read, so it follows the clock: a start of 12:00 with
            // GameWorldTimeSec at 90 reads as 12:01:30.
            get { return GameStartTime.AddSeconds(GameWorldTimeSec); }
        }

        public bool IsGamePlayStarted { get; set; }

        /// <summary>Game seconds per real second; 0 pauses the game.</summary>
        public double RealTimeCompressionFactor { get; set; }

        #endregion

        #region Look-ups

        public Player GetPlayerById(string playerId)
        {
            // Returns null when no player has the id.
            return Players.FirstOrDefault(p => p.Id == playerId);
        }

        public BaseUnit GetUnitById(string unitId)
        {
            // Players are asked in list order, and the query stops at the first one that returns a
            // unit; it returns null if none does.
            return Players.Select(p => p.GetUnitById(unitId)).FirstOrDefault(u => u != null);
        }

        /// <summary>How much (percent) enemy radar jamming and chaff over the coordinate degrade the player's radars.</summary>
        public double GetJammingDegradationPercent(Coordinate coordinate, Player player)
        {
            // Sums Strength over effects that are jamming or chaff, are not owned by this player,
            // have time left and lie within their radius of the coordinate; with no such effects
            // the sum is 0.
            double percent = BlackboardController.Objects.OfType<AreaEffect>()
                .Where(e => (e.AreaEffectType == AreaEffectType.RadarJamming || e.AreaEffectType == AreaEffectType.Chaff) &&
                            e.OwnerId != player.Id && e.TimeToLiveSec > 0 && e.DistanceToM(coordinate) <= e.RadiusM)
                .Sum(e => e.Strength);
            // Caps the total so that stacked effects of 40 and 70 give 100, not 110.
            return Math.Min(100, percent);
        }

        #endregion

        #region Scenario

        /// <summary>
        /// Sets the game up for the scenario: a player for each of its scenario players (played by
        /// the computer until a person takes it), with its objectives, groups and units.
        /// </summary>
        public void LoadScenario(GameScenario scenario, int skillLevel)
        {
            GameData gameData = GameManager.Instance.GameData;
            // Clearing first means a reload starts from no players, and so from none of their
            // previous units.
            Players.Clear();
            CurrentScenario = scenario;
            SkillLevel = skillLevel;
            // The world clock restarts at zero for every load.
            GameWorldTimeSec = 0;
            DateTime startTime = scenario.StartDateTime.GetDateTime();
            // DateTime.MinValue is treated as "no start date given", which keeps the current
            // GameStartTime.
            if (startTime != DateTime.MinValue)
            {
                GameStartTime = startTime;
            }

            foreach (GameScenarioAlliance alliance in scenario.Alliences)
            {
                foreach (GameScenarioPlayer scenarioPlayer in alliance.ScenarioPlayers)
                {
                    // Name starts as the scenario player id.
                    var player = new Player
                    {
                        Name = scenarioPlayer.Id,
                        ScenarioPlayerId = scenarioPlayer.Id,
                        AllianceId = alliance.Id,
                        CountryId = scenarioPlayer.CountryId,
                        IsCompetitivePlayer = scenarioPlayer.IsCompetitivePlayer,
                        IsComputerPlayer = true
                    };
                    foreach (PlayerObjective objective in scenarioPlayer.Objectives)
                    {
                        // New objective objects are made from the listed fields only; any other
                        // field starts at its default value.
                        player.Objectives.Add(new PlayerObjective
                        {
                            DescriptionPlayer = objective.DescriptionPlayer,
                            CountDesired = objective.CountDesired,
                            IsPassiveObjective = objective.IsPassiveObjective,
                            TriggerSignal = objective.TriggerSignal,
                            TriggerUnitClassId = objective.TriggerUnitClassId
                        });
                    }
                    Players.Add(player);

                    foreach (GameScenarioGroup scenarioGroup in scenarioPlayer.Groups)
                    {
                        Group group = null;
                        // A group with one unit gets no Group object, and its unit is created with
                        // a null group.
                        if (scenarioGroup.Units.Count > 1)
                        {
                            Formation formation = gameData.GetFormationById(scenarioGroup.FormationId);
                            // An unknown formation id leaves Formation null rather than calling
                            // Clone on null.
                            group = new Group { Name = scenarioGroup.Name, Formation = formation == null ? null : formation.Clone() };
                        }
                        foreach (GameScenarioUnit scenarioUnit in scenarioGroup.Units)
                        {
                            CreateScenarioUnit(player, group, scenarioUnit);
                        }
                        if (group != null)
                        {
                            // This runs after all of the group's units are created, so assignment
                            // sees the full set.
                            group.AutoAssignUnitsToFormation();
                        }
                    }
                }
            }
        }

        void CreateScenarioUnit(Player player, Group group, GameScenarioUnit scenarioUnit)
        {
            GameData gameData = GameManager.Instance.GameData;
            var position = new Position(new Coordinate(scenarioUnit.Latitude, scenarioUnit.Longitude))
            {
                HeightOverSeaLevelM = scenarioUnit.HeightOverSeaLevelM,
                BearingDeg = scenarioUnit.BearingDeg
            };
            // The first flag is true only when the scenario names no weapon load for this unit.
            BaseUnit unit = gameData.CreateUnit(player, group, scenarioUnit.UnitClassId, scenarioUnit.UnitName, position,
                                                string.IsNullOrEmpty(scenarioUnit.WeaponLoadName), true);
            // If the unit cannot be created, its carried units are skipped too, and nothing is
            // logged.
            if (unit == null)
            {
                return;
            }
            SetScenarioWeaponLoad(unit, scenarioUnit);
            foreach (GameScenarioUnit carried in scenarioUnit.CarriedUnits)
            {
                // A carried unit that cannot be added is logged and skipped, and the rest of the
                // list still loads.
                AircraftUnit aircraft = unit.AddCarriedUnit(carried.UnitClassId);
                if (aircraft == null)
                {
                    GameManager.Instance.Log.LogError(string.Format("LoadScenario: {0} cannot carry {1}.", unit, carried.UnitClassId));
                    continue;
                }
                if (!string.IsNullOrEmpty(carried.UnitName))
                {
                    aircraft.Name = carried.UnitName;
                }
                SetScenarioWeaponLoad(aircraft, carried);
                // Set after SetScenarioWeaponLoad, so 0 is the final value whatever the load step
                // left.
                aircraft.ReadyInSec = 0;
            }
        }

        static void SetScenarioWeaponLoad(BaseUnit unit, GameScenarioUnit scenarioUnit)
        {
            if (!string.IsNullOrEmpty(scenarioUnit.WeaponLoadName))
            {
                // With no load name, the unit keeps whatever load CreateUnit gave it.
                unit.SetWeaponLoad(GameManager.Instance.GameData.GetWeaponLoadByName(unit.UnitClass.Id, scenarioUnit.WeaponLoadName));
            }
        }

        #endregion

        #region World

        /// <summary>
        /// Advances the game world: every unit takes its step, effects wear off, units that are
        /// gone leave the game, and detections not renewed are lost.
        /// </summary>
        public void UpdateGameWorld(double deltaGameTimeSec)
        {
            // Long steps are sliced: a delta of 2.5 runs slices of 1.0, 1.0 and 0.5, and a delta
            // of zero or less runs nothing.
            while (deltaGameTimeSec > 0)
            {
                double stepSec = Math.Min(deltaGameTimeSec, MaxWorldStepSec);
                deltaGameTimeSec -= stepSec;
                // The clock moves before the units update, so during a slice they see the time at
                // the slice's end.
                GameWorldTimeSec += stepSec;

                // Both lists are snapshotted so that units and players can be added or removed
                // during UpdateUnit without breaking the loops; units added mid-slice are first
                // updated in the next slice.
                foreach (Player player in Players.ToList())
                {
                    foreach (BaseUnit unit in player.Units.ToList())
                    {
                        unit.UpdateUnit(stepSec);
                    }
                }

                // Effects are aged after the units act, so an effect created during this slice
                // loses this slice's time at once.
                foreach (AreaEffect effect in BlackboardController.Objects.OfType<AreaEffect>())
                {
                    effect.TimeToLiveSec -= stepSec;
                }
                // Expired effects leave the blackboard here; the jamming query also ignores
                // effects with no time left.
                BlackboardController.Objects.RemoveAll(o => o is AreaEffect && ((AreaEffect)o).TimeToLiveSec <= 0);

                foreach (Player player in Players)
                {
                    // Removal waits until every player's units have updated, so a unit marked
                    // during the slice still completes that slice.
                    RemoveDeletedUnits(player);
                }
                foreach (Player player in Players)
                {
                    // Detections are refreshed last, after destroyed units have left every player.
                    player.UpdateDetections();
                }
            }
        }

        /// <summary>Takes the units marked for deletion (and the aircraft aboard them) out of the game.</summary>
        void RemoveDeletedUnits(Player player)
        {
            // Aircraft aboard a carrier being deleted are marked first, so the pass below sees
            // them as marked in this same call.
            foreach (BaseUnit carrier in player.Units.Where(u => u.IsMarkedForDeletion && u.AircraftHangar != null))
            {
                foreach (AircraftUnit aircraft in carrier.AircraftHangar.Aircraft)
                {
                    aircraft.IsMarkedForDeletion = true;
                }
            }
            // A snapshot is needed because the loop removes from player.Units.
            foreach (BaseUnit unit in player.Units.Where(u => u.IsMarkedForDeletion).ToList())
            {
                player.Units.Remove(unit);
                if (unit.Group != null)
                {
                    unit.Group.RemoveUnit(unit);
                }
                if (unit.CarriedByUnit != null && unit.CarriedByUnit.AircraftHangar != null)
                {
                    unit.CarriedByUnit.AircraftHangar.Aircraft.Remove(unit as AircraftUnit);
                }
                // The owning player is told the id of each unit it has lost.
                player.Send(new GameStateInfo(GameStateInfoType.PlayerPlatformLost, unit.Id));
            }
        }

        #endregion
    }
}
