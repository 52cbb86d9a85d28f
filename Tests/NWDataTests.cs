using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    using RALRENOR.NavalWar.NWComms.Entities;
    using RALRENOR.NavalWar.NWComms.GameConstants;
    using RALRENOR.NavalWar.NWData;
    using RALRENOR.NavalWar.NWData.Ai;
    using RALRENOR.NavalWar.NWData.GamePlay;
    using RALRENOR.NavalWar.NWData.OrderSystem;
    using RALRENOR.NavalWar.NWData.Units;
    using RALRENOR.NavalWar.NWData.Util;

    /// <summary>The server library's jobs, through 005's unit code on the game's own data.</summary>
    [Collection("NWData")]
    public class NWDataTests
    {
        #region Helpers

        /// <summary>The folder of the game's data, found upwards from the test binaries.</summary>
        internal static string DataFolder()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string folder = Path.Combine(dir.FullName, "BattleSets", "NWAC");
                if (Directory.Exists(folder))
                {
                    return folder;
                }
            }
            throw new DirectoryNotFoundException("BattleSets/NWAC");
        }

        /// <summary>Points the data, user data and terrain folders where the client and NWBackend point them, and loads the data.</summary>
        internal static void LoadData()
        {
            string data = DataFolder();
            SerializationHelper.SetDataFolder(data);
            string userData = Path.Combine(Path.GetTempPath(), "nwdata-tests");
            if (Directory.Exists(userData))
            {
                Directory.Delete(userData, true);
            }
            SerializationHelper.SetUserDataFolder(userData);
            TerrainReader.TerrainFilePath = Path.Combine(data, "..", "..", "Data", "Terrain");
            GameManager.Instance.ResetAll();
            GameManager.Instance.GameData.InitAllData();
        }

        /// <summary>Loads the data and sets up a game of the scenario, as the game does when a client selects it.</summary>
        internal static Game StartScenario(string scenarioId)
        {
            LoadData();
            var game = new Game();
            GameManager.Instance.SetGame(game);
            game.LoadScenario(GameManager.Instance.GameData.GetGameScenarioById(scenarioId), 2);
            return game;
        }

        static BaseUnit Unit(Game game, string name)
        {
            return game.Players.SelectMany(p => p.Units).First(u => u.Name == name);
        }

        static void Run(Game game, double seconds, Func<bool> until = null)
        {
            for (double t = 0; t < seconds && (until == null || !until()); t += 1)
            {
                game.UpdateGameWorld(1);
            }
        }

        static bool Sent(BaseUnit unit, GameStateInfoType type)
        {
            return unit.OwnerPlayer.MessagesToSend.OfType<GameStateInfo>().Any(g => g.InfoType == type && g.Id == unit.Id);
        }

        static MovementOrder MoveTo(Coordinate coordinate)
        {
            var order = new MovementOrder();
            order.AddWaypoint(new Waypoint(coordinate));
            return order;
        }

        /// <summary>The target placed the distance east of the unit, and the unit's detection of it.</summary>
        static DetectedUnit PlaceAndDetect(BaseUnit unit, BaseUnit target, double distanceM)
        {
            Coordinate place = MapHelper.CalculateNewPosition2(unit.Position.Coordinate, 90, distanceM);
            target.Position.SetNewCoordinate(place.LatitudeDeg, place.LongitudeDeg);
            Assert.True(unit.SensorSweep());
            return unit.OwnerPlayer.GetDetectedUnitByUnitId(target.Id);
        }

        #endregion

        [Fact]
        public void DataLoadsAndScenarioCreatesPlayersAndUnits()
        {
            Game game = StartScenario("c01s01");
            GameData data = GameManager.Instance.GameData;

            Assert.Equal(new[] { "c01s01", "c01s02", "betapvp3", "tutorialtest" }, data.Scenarios.Select(s => s.Id));
            Assert.Equal(new[] { "c01s01", "c01s02" }, data.GetCampaignById("aw_nato").CampaignScenarios.Select(c => c.ScenarioId));
            Assert.NotNull(data.GetCountryById("UK"));

            Assert.Equal(new[] { "NATO", "RUSSIA" }, game.Players.Select(p => p.AllianceId));
            Player nato = game.Players[0];
            BaseUnit alpha = Unit(game, "Frigate Alpha");
            Assert.Equal(3, nato.Units.Count);
            Assert.Equal(alpha, nato.Groups.Single().MainUnit);
            Assert.IsType<MovementFormationOrder>(Unit(game, "Frigate Bravo").MovementOrder);
            Assert.Equal("Seahawk 1", alpha.AircraftHangar.Aircraft.Single().Name);
            Assert.Contains(alpha.Weapons, w => w.WeaponClass.Id == "ssm" && w.AmmunitionRemaining == 8);
            Assert.Equal(1000, alpha.HitPoints);
            Assert.True(nato.IsEnemy(game.Players[1]));
        }

        [Fact]
        public void ShipMovesToWaypointAtItsSpeedAndReportsMovementCompleted()
        {
            Game game = StartScenario("tutorialtest");
            BaseUnit ship = Unit(game, "Frigate Echo");
            Coordinate start = ship.Position.Coordinate;
            Coordinate target = MapHelper.CalculateNewPosition2(start, 90, 3000);

            ship.Orders.Enqueue(MoveTo(target));
            Run(game, 60);

            Assert.Equal(ship.UnitClass.CruiseSpeedKph, ship.ActualSpeedKph);
            Assert.InRange(MapHelper.CalculateDistanceM(start, ship.Position.Coordinate), 490, 510);
            Assert.InRange(MapHelper.CalculateDistanceM(ship.Position.Coordinate, target), 2490, 2510);

            Run(game, 600, () => Sent(ship, GameStateInfoType.PlayerPlatformHasNoOrders));
            Assert.True(Sent(ship, GameStateInfoType.PlayerPlatformHasNoOrders));
            Assert.InRange(MapHelper.CalculateDistanceM(ship.Position.Coordinate, target), 0, 20);
        }

        [Fact]
        public void ShipCannotBeSentOntoLand()
        {
            Game game = StartScenario("tutorialtest");
            BaseUnit ship = Unit(game, "Frigate Echo");
            Coordinate start = ship.Position.Coordinate;
            var norway = new Coordinate(65.0, 14.0);
            Assert.True(TerrainReader.GetHeightM(norway) > 0);

            ship.Orders.Enqueue(MoveTo(norway));
            Run(game, 30);

            Assert.Equal(0, ship.MovementOrder.CountWaypoints);
            Assert.Equal(0, MapHelper.CalculateDistanceM(start, ship.Position.Coordinate));
        }

        [Fact]
        public void SensorSweepDetectsEnemyInRangeOnly()
        {
            Game game = StartScenario("tutorialtest");
            BaseUnit ship = Unit(game, "Frigate Echo");
            BaseUnit near = Unit(game, "Target Ship");
            Player russia = near.OwnerPlayer;
            var farPosition = new Position(MapHelper.CalculateNewPosition2(ship.Position.Coordinate, 0, 150000));
            BaseUnit far = GameManager.Instance.GameData.CreateUnit(russia, null, "frigate", "Far Ship", farPosition, true, true);
            far.SetSensorsActivePassive(SensorType.Radar, false);

            Assert.True(ship.SensorSweep());

            DetectedUnit detection = ship.OwnerPlayer.GetDetectedUnitByUnitId(near.Id);
            Assert.NotNull(detection);
            Assert.True(detection.IsIdentified);
            Assert.Equal(FriendOrFoe.Foe, detection.FriendOrFoeClassification);
            Assert.Null(ship.OwnerPlayer.GetDetectedUnitByUnitId(far.Id));
        }

        [Fact]
        public void EngagementInRangeFiresAndDamagesTarget()
        {
            Game game = StartScenario("tutorialtest");
            BaseUnit ship = Unit(game, "Frigate Echo");
            BaseUnit target = Unit(game, "Target Ship");
            DetectedUnit detection = PlaceAndDetect(ship, target, 8000);

            ship.Orders.Enqueue(new EngagementOrder(detection, EngagementOrderType.EngageNoClosing) { WeaponClassId = "gun", RoundCount = 20 });
            Run(game, 60, () => target.HitPoints < target.UnitClass.MaxHitpoints);

            Assert.True(target.HitPoints < target.UnitClass.MaxHitpoints);
            Assert.True(ship.Weapons.First(w => w.WeaponClass.Id == "gun").AmmunitionRemaining < 300);
            Assert.Contains(ship.OwnerPlayer.MessagesToSend.OfType<BattleDamageReport>(), r => r.IsTargetHit && r.WeaponClassId == "gun");
        }

        [Fact]
        public void EngagementOutOfRangeClosesOrReportsTargetOutOfRange()
        {
            Game game = StartScenario("tutorialtest");
            BaseUnit ship = Unit(game, "Frigate Echo");
            BaseUnit target = Unit(game, "Target Ship");
            DetectedUnit detection = PlaceAndDetect(ship, target, 20000);
            target.Position.SetNewCoordinate(MapHelper.CalculateNewPosition2(ship.Position.Coordinate, 90, 150000).LatitudeDeg,
                                             MapHelper.CalculateNewPosition2(ship.Position.Coordinate, 90, 150000).LongitudeDeg);

            Assert.False(ship.ExecuteEngagementOrder(new EngagementOrder(detection, EngagementOrderType.EngageNoClosing)));
            Assert.True(Sent(ship, GameStateInfoType.TargetOutOfRange));

            Assert.True(ship.ExecuteEngagementOrder(new EngagementOrder(detection, EngagementOrderType.Sail) { UnitSpeedType = UnitSpeedType.Max }));
            Assert.Equal(detection, ship.GetActiveWaypoint().TargetDetectedUnit);
            double before = MapHelper.CalculateDistanceM(ship.Position.Coordinate, target.Position.Coordinate);
            Run(game, 60);
            Assert.True(MapHelper.CalculateDistanceM(ship.Position.Coordinate, target.Position.Coordinate) < before - 300);
        }

        [Fact]
        public void DroppingAllMinesLaysOneMinePerRound()
        {
            Game game = StartScenario("c01s01");
            BaseUnit ship = Unit(game, "Frigate Alpha");
            int mines = ship.Weapons.Single(w => w.WeaponClass.Id == "mines").AmmunitionRemaining;

            ship.ExecuteSpecialOrder(new BaseOrder { SpecialOrders = SpecialOrders.DropMine, Position = ship.Position.Clone(), IsParameter = true });

            Assert.Equal(mines, ship.OwnerPlayer.Units.OfType<Mine>().Count());
        }

        [Fact]
        public void JammingWithoutAPositionJamsAroundTheUnit()
        {
            Game game = StartScenario("c01s01");
            BaseUnit ship = Unit(game, "Frigate Alpha");

            ship.ExecuteSpecialOrder(new BaseOrder { SpecialOrders = SpecialOrders.JamRadar });

            Assert.Contains(BlackboardController.Objects.OfType<AreaEffect>(), ae => ae.OwnerId == ship.OwnerPlayer.Id && MapHelper.CalculateDistanceM(ae.Coordinate, ship.Position.Coordinate) < 1);
        }

        [Fact]
        public void CarrierLaunchesAircraftThatFliesItsOrdersAndReturns()
        {
            Game game = StartScenario("c01s02");
            BaseUnit carrier = Unit(game, "Northern Carrier");
            AircraftUnit fighter = carrier.AircraftHangar.Aircraft.First(a => a.Name == "Flanker 1");
            Coordinate patrol = MapHelper.CalculateNewPosition2(carrier.Position.Coordinate, 0, 50000);

            Assert.True(carrier.LaunchAircraft(new[] { fighter }.ToList(), null, string.Empty, new[] { (BaseOrder)MoveTo(patrol) }.ToList(), null));
            Assert.Null(fighter.CarriedByUnit);
            Assert.DoesNotContain(fighter, carrier.AircraftHangar.Aircraft);

            Run(game, 900, () => Sent(fighter, GameStateInfoType.PlayerPlatformHasNoOrders));
            Assert.InRange(MapHelper.CalculateDistanceM(fighter.Position.Coordinate, patrol), 0, 1000);
            Assert.True(fighter.Position.HeightOverSeaLevelM > 500);

            fighter.Orders.Enqueue(new BaseOrder(fighter.OwnerPlayer, OrderType.ReturnToBase));
            Run(game, 900, () => fighter.CarriedByUnit != null);
            Assert.Equal(carrier, fighter.CarriedByUnit);
            Assert.Contains(fighter, carrier.AircraftHangar.Aircraft);
            Assert.True(Sent(fighter, GameStateInfoType.AirUnitLanded));
        }

        [Fact]
        public void AircraftReturningToBaseFliesToItsNewHomeCarrier()
        {
            Game game = StartScenario("c01s02");
            BaseUnit carrier = Unit(game, "Northern Carrier");
            AircraftUnit fighter = carrier.AircraftHangar.Aircraft.First(a => a.Name == "Flanker 1");
            var place = new Position(MapHelper.CalculateNewPosition2(carrier.Position.Coordinate, 180, 20000));
            BaseUnit second = GameManager.Instance.GameData.CreateUnit(carrier.OwnerPlayer, null, "carrier", "Southern Carrier", place, true, true);
            Assert.True(carrier.LaunchAircraft(new[] { fighter }.ToList(), null, string.Empty, new[] { (BaseOrder)MoveTo(MapHelper.CalculateNewPosition2(carrier.Position.Coordinate, 0, 50000)) }.ToList(), null));
            Run(game, 60);

            fighter.Orders.Enqueue(new BaseOrder(fighter.OwnerPlayer, OrderType.ReturnToBase));
            Run(game, 1);
            fighter.Orders.Enqueue(new BaseOrder(fighter.OwnerPlayer, OrderType.ReturnToBase) { SecondId = second.Id });
            Run(game, 1);

            Assert.Equal(second, fighter.LaunchedFromUnit);
            Assert.Equal(second, fighter.GetActiveWaypoint().TargetBaseUnit);
        }
    }
}
