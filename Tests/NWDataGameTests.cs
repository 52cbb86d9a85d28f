using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    using RALRENOR.NavalWar.NWComms;
    using RALRENOR.NavalWar.NWComms.Entities;
    using RALRENOR.NavalWar.NWComms.GameConstants;
    using RALRENOR.NavalWar.NWData;
    using RALRENOR.NavalWar.NWData.GamePlay;

    /// <summary>A match run for a client over TCP on loopback, the game set up as NWBackend sets it up.</summary>
    [Collection("NWData")]
    public class NWDataGameTests
    {
        #region Helpers

        sealed class Match : IDisposable
        {
            readonly Thread _Thread;
            public readonly Game Game;
            public readonly GameClient Client = new GameClient("127.0.0.1", 2055);
            public readonly List<IMarshallable> Received = new List<IMarshallable>();
            public int ClientsAdded;

            public Match()
            {
                NWDataTests.LoadData();
                Game = new Game();
                Game.GameName = "nwac";
                Game.ClientAdded += id => ClientsAdded++;
                Game.ClientRemoved += id => { };
                Game.ConnectionStatusChanged += status => { };
                Game.ServerDataReceived += (id, data) => { };
                Game.IsNetworkEnabled = true;
                Game.MinNonComputerPlayersToStartGame = 1;
                Game.MaxNonComputerPlayers = 1;
                GameManager.Instance.SetGame(Game);
                _Thread = new Thread(Game.StartGameLoop) { IsBackground = true };
                _Thread.Start();
                Client.DataReceived += data => Received.Add(data);
                Client.Init();
            }

            public void Send(IMarshallable data)
            {
                Client.Send(data);
            }

            public void Request(CommsMarshaller.GameControlRequestType type, string parameter = null, int value = 0)
            {
                Send(new GameControlRequest { ControlRequestType = type, ControlParameterString = parameter, ControlParameterValue = value });
            }

            /// <summary>Selects the scenario and the NATO side and loads the game view, as the client does.</summary>
            public BaseUnitInfo Join(string scenarioId, string unitName)
            {
                Send(OrderFactory.CreatePlayerSelectScenarioOrder(scenarioId, 2));
                Request(CommsMarshaller.GameControlRequestType.SelectPlayer, "NATO");
                Request(CommsMarshaller.GameControlRequestType.ClientGameStart);
                return WaitFor<BaseUnitInfo>(u => u.UnitName == unitName);
            }

            /// <summary>Reads from the server until a message of the type matches.</summary>
            public T WaitFor<T>(Func<T, bool> match, double seconds = 15) where T : class
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                while (stopwatch.Elapsed.TotalSeconds < seconds)
                {
                    Client.PollNetwork();
                    T found = Received.OfType<T>().FirstOrDefault(match);
                    if (found != null)
                    {
                        return found;
                    }
                    Thread.Sleep(10);
                }
                throw new TimeoutException("No " + typeof(T).Name + " came");
            }

            public bool HasEnded(int milliseconds)
            {
                return _Thread.Join(milliseconds);
            }

            public void Dispose()
            {
                Client.Disconnect();
                GameManager.Instance.TerminateGame();
                _Thread.Join();
                GameManager.Instance.ResetAll();
            }
        }

        #endregion

        [Fact]
        public void SelectingScenarioAndSideBringsGameInfoPlayerInfoAndUnits()
        {
            using (var match = new Match())
            {
                BaseUnitInfo alpha = match.Join("c01s01", "Frigate Alpha");

                Assert.Equal(1, match.ClientsAdded);
                match.WaitFor<GameInfo>(g => g.ScenarioId == "c01s01" && g.SkillLevel == 2 && g.Players.Count == 1);
                match.WaitFor<PlayerInfo>(p => p.ScenarioPlayerId == "NATO" && p.IsAdministrator);
                match.WaitFor<BaseUnitInfo>(u => u.UnitName == "Frigate Bravo" && u.GroupId == alpha.GroupId);
                Assert.Equal("Seahawk 1", alpha.CarriedUnits.Single().UnitName);
                Assert.DoesNotContain(match.Received.OfType<BaseUnitInfo>(), u => u.UnitName == "Northern Frigate");
            }
        }

        [Fact]
        public void ServerGameStartRunsGameTimeByCompressionAndPauseStopsIt()
        {
            using (var match = new Match())
            {
                match.Request(CommsMarshaller.GameControlRequestType.SelectUser, "user1");
                match.Request(CommsMarshaller.GameControlRequestType.SelectCampaign, "aw_nato");
                match.Join("c01s01", "Frigate Alpha");
                match.Request(CommsMarshaller.GameControlRequestType.TimeCompressionRequest, null, 20);
                match.Request(CommsMarshaller.GameControlRequestType.ServerGameStart);
                match.WaitFor<GameInfo>(g => g.IsGamePlayStarted && g.RealTimeCompressionFactor == 20);

                double start = match.Game.GameWorldTimeSec;
                Stopwatch stopwatch = Stopwatch.StartNew();
                Thread.Sleep(2000);
                double ratio = (match.Game.GameWorldTimeSec - start) / stopwatch.Elapsed.TotalSeconds;
                Assert.InRange(ratio, 15, 25);
                Assert.Contains(GameManager.Instance.GameData.GetUserById("user1").UserPlayedScenarios, s => s.CampaignId == "aw_nato" && s.ScenarioId == "c01s01");

                match.Request(CommsMarshaller.GameControlRequestType.TimeCompressionRequest, null, 0);
                match.WaitFor<GameInfo>(g => g.RealTimeCompressionFactor == 0);
                double paused = match.Game.GameWorldTimeSec;
                Thread.Sleep(200);
                Assert.Equal(paused, match.Game.GameWorldTimeSec);
            }
        }

        [Fact]
        public void SideChosenBeforeTheHostsScenarioIsTakenAndNoGameInfoComesWithoutScenario()
        {
            using (var match = new Match())
            {
                match.Request(CommsMarshaller.GameControlRequestType.SetPlayerName, "Bob");
                match.Request(CommsMarshaller.GameControlRequestType.SelectPlayer, "RUSSIA");
                match.Send(OrderFactory.CreatePlayerSelectScenarioOrder("betapvp3", -1));

                Assert.Equal("betapvp3", match.WaitFor<GameInfo>(g => true).ScenarioId);
                match.WaitFor<PlayerInfo>(p => p.ScenarioPlayerId == "RUSSIA");
            }
        }

        [Fact]
        public void TerminateEndsTheGameLoop()
        {
            using (var match = new Match())
            {
                match.WaitFor<PlayerInfo>(p => true);

                match.Send(new GameControlRequest { ControlRequestType = CommsMarshaller.GameControlRequestType.ServerGameTerminate });

                Assert.True(match.HasEnded(5000));
            }
        }
    }
}
