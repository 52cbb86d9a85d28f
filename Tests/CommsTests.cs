using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using Xunit;

namespace Tests
{
    public class CommsTests
    {
        #region Helpers

        /// <summary>An object of the type whose every settable property holds a value other than its default.</summary>
        static object Filled(Type type, int depth = 0)
        {
            object obj = Activator.CreateInstance(type);
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.GetSetMethod() != null))
                p.SetValue(obj, Value(p.PropertyType, depth));
            return obj;
        }

        static object Value(Type type, int depth)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return "s" + depth;
            if (type == typeof(bool)) return true;
            if (type.IsEnum) return Enum.GetValues(type).Cast<object>().Last();
            if (type == typeof(TimeSpan)) return TimeSpan.FromSeconds(3);
            if (type.IsPrimitive) return Convert.ChangeType(7, type);
            var list = type.IsGenericType ? (IList)Activator.CreateInstance(type) : null;
            if (list != null && depth < 3)
                list.Add(Value(type.GetGenericArguments()[0], depth + 1));
            return list ?? (depth < 3 ? Filled(type, depth + 1) : null);
        }

        static void AssertSame(object expected, object actual, string path)
        {
            if (expected == null || actual == null || expected is string || expected.GetType().IsValueType)
            {
                Assert.True(Equals(expected, actual), path + ": " + expected + " became " + actual);
                return;
            }
            Assert.Equal(expected.GetType(), actual.GetType());
            if (expected is IList list)
            {
                Assert.Equal(list.Count, ((IList)actual).Count);
                for (int i = 0; i < list.Count; i++)
                    AssertSame(list[i], ((IList)actual)[i], path + "[" + i + "]");
                return;
            }
            foreach (PropertyInfo p in expected.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                AssertSame(p.GetValue(expected), p.GetValue(actual), path + "." + p.Name);
        }

        static T RoundTrip<T>(T obj) where T : IMarshallable
        {
            var marshaller = new CommsMarshaller();
            byte[] frame = marshaller.SerializeObjectForSending(obj);
            marshaller.AddToReceiveBufferEnd(frame, frame.Length);
            return (T)marshaller.DeSerializeNextObjectInReceiveBuffer();
        }

        static void PollUntil(Func<bool> done, params Action[] polls)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                foreach (Action poll in polls)
                    poll();
                Thread.Sleep(5);
            }
            Assert.True(done(), "timed out");
        }

        #endregion

        [Theory]
        [InlineData(typeof(GameInfo), typeof(PlayerInfo), typeof(GameStateInfo), typeof(GameUiControl), typeof(MessageInfo), typeof(MessageString), typeof(BattleDamageReport))]
        [InlineData(typeof(BaseUnitInfo), typeof(PositionInfo), typeof(GroupInfo), typeof(DetectedUnitInfo), typeof(DetectedGroupInfo))]
        [InlineData(typeof(UnitClass), typeof(WeaponClass), typeof(SensorClass), typeof(GameScenario))]
        [InlineData(typeof(GameControlRequest), typeof(ClientInfoRequest), typeof(UnitOrder), typeof(UnitMovementOrder), typeof(UnitEngagementOrder))]
        [InlineData(typeof(SteamClientInitiateConnection), typeof(SteamGameServerInfo), typeof(SteamClientBeginAuthentication),
            typeof(SteamServerPassAuthentication), typeof(SteamServerExiting), typeof(ClientLeavingServer))]
        public void EveryFieldOfEachMessageRoundTrips(params Type[] messageTypes)
        {
            foreach (Type type in messageTypes)
            {
                var message = (IMarshallable)Filled(type);
                AssertSame(message, RoundTrip(message), type.Name);
            }
        }

        [Fact]
        public void FrameSplitAcrossTwoReadsYieldsWholeObjectsInOrder()
        {
            var sender = new CommsMarshaller();
            byte[] bytes = sender.SerializeObjectForSending(new MessageString { Message = "first" })
                .Concat(sender.SerializeObjectForSending(new PositionInfo(70.5, 20.25))).ToArray();
            var receiver = new CommsMarshaller();

            receiver.AddToReceiveBufferEnd(bytes.Take(11).ToArray(), 11);
            Assert.False(receiver.IsObjectInReceiveBuffer());
            receiver.AddToReceiveBufferEnd(bytes.Skip(11).ToArray(), bytes.Length - 11);

            Assert.Equal("first", ((MessageString)receiver.DeSerializeNextObjectInReceiveBuffer()).Message);
            Assert.Equal(20.25, ((PositionInfo)receiver.DeSerializeNextObjectInReceiveBuffer()).Longitude);
            Assert.False(receiver.IsObjectInReceiveBuffer());
            Assert.Empty(sender.SerializeObjectForSending(null));
        }

        [Fact]
        public void UnknownTokenIsRefused()
        {
            var marshaller = new CommsMarshaller();
            byte[] frame = { 0xFF, 0xFF, 0, 0, 0, 0, 0, 0 };
            marshaller.AddToReceiveBufferEnd(frame, frame.Length);
            Assert.Throws<InvalidDataException>(() => marshaller.DeSerializeNextObjectInReceiveBuffer());
        }

        [Fact]
        public void ClientAndServerExchangeOverLoopbackRaisingEventsOnThePollingThread()
        {
            int thread = Environment.CurrentManagedThreadId;
            var threads = new List<int>();
            var server = new GameServer(0);
            var clientStatus = new List<ConnectionStatusEnum>();
            var serverEvents = new List<string>();
            IMarshallable serverReceived = null, clientReceived = null;
            server.ClientAdded += id => { serverEvents.Add("added " + id); threads.Add(Environment.CurrentManagedThreadId); };
            server.ClientRemoved += id => serverEvents.Add("removed " + id);
            server.DataReceived += (id, data) => { serverEvents.Add("data " + id); serverReceived = data; };
            server.Init();
            var client = new GameClient("127.0.0.1", server.Port);
            client.ConnectionStatusChanged += status => { clientStatus.Add(status); threads.Add(Environment.CurrentManagedThreadId); };
            client.DataReceived += data => { clientReceived = data; threads.Add(Environment.CurrentManagedThreadId); };
            try
            {
                client.Init();
                Assert.Equal(ConnectionStatusEnum.Connected, client.ConnectionStatus);
                PollUntil(() => serverEvents.Count > 0, server.PollNetwork);
                Assert.Equal(ConnectionStatusEnum.Connected, server.ConnectionStatus);

                client.Send(GameControlRequest.CreateControlRequestObject(CommsMarshaller.GameControlRequestType.SelectPlayer, "NATO"));
                PollUntil(() => serverReceived != null, server.PollNetwork);
                Assert.Equal("NATO", ((GameControlRequest)serverReceived).ControlParameterString);

                server.Send(1, new BaseUnitInfo { Id = "u1", Position = new PositionInfo(71, 25) });
                PollUntil(() => clientReceived != null, client.PollNetwork);
                Assert.Equal(71, ((BaseUnitInfo)clientReceived).Position.Latitude);

                client.Disconnect();
                PollUntil(() => serverEvents.Count == 3, server.PollNetwork);
                Assert.Equal(new[] { "added 1", "data 1", "removed 1" }, serverEvents);
                Assert.Equal(new[] { ConnectionStatusEnum.Connected, ConnectionStatusEnum.Disconnected }, clientStatus);
                Assert.All(threads, t => Assert.Equal(thread, t));
            }
            finally
            {
                client.Disconnect();
                server.Disconnect();
            }
        }

        [Fact]
        public void ClientNoticesTheServerGoing()
        {
            var server = new GameServer(0);
            server.Init();
            bool added = false;
            server.ClientAdded += id => added = true;
            var client = new GameClient("127.0.0.1", server.Port);
            client.Init();
            PollUntil(() => added, server.PollNetwork);
            server.Disconnect();
            PollUntil(() => client.ConnectionStatus == ConnectionStatusEnum.Disconnected, client.PollNetwork);
        }

        [Fact]
        public void UnitOrdersCarryWhatTheServerReads()
        {
            UnitEngagementOrder attack = OrderFactory.CreateEngagementOrder("ship", "det7", "asm", EngagementOrderType.Sail, EngagementStrength.Lethal, true, false);
            Assert.Equal(new object[] { "ship", UnitOrderType.Attack, "det7", "asm", EngagementOrderType.Sail, EngagementStrength.Lethal, true },
                new object[] { attack.Id, attack.UnitOrderType, attack.SecondId, attack.WeaponClassId, attack.EngagementOrderType, attack.EngagementStrength, attack.IsGroupAttack });

            UnitMovementOrder patrol = OrderFactory.CreateUnitMovementOrder("heli", new List<WaypointInfo> { new WaypointInfo(new PositionInfo(70, 10)) }, UnitSpeedType.Cruise, true, false);
            UnitOrder launch = RoundTrip(OrderFactory.CreateAircraftLaunchOrder("carrier", new List<string> { "heli" }, patrol));
            var sent = Assert.IsType<UnitMovementOrder>(Assert.Single(launch.UnitOrders));
            Assert.Equal(new object[] { "carrier", UnitOrderType.LAUNCH, "heli", true, 70.0 },
                new object[] { launch.Id, launch.UnitOrderType, launch.ParameterList.Single(), sent.IsRecurring, sent.Waypoints.Single().Position.Latitude });

            UnitOrder field = OrderFactory.CreateSonobuoyDeploymentOrder("heli", new PositionInfo(70, 10), true, 5000f);
            Assert.Equal(new object[] { UnitOrderType.SpecialOrder, SpecialOrders.DropSonobuoy, 5000.0, true },
                new object[] { field.UnitOrderType, field.SpecialOrders, field.RadiusM, field.IsParameter });
            Assert.True(OrderFactory.CreateSetSpeedOrder("ship", UnitSpeedType.Max, true).IsParameter);
        }

        [Fact]
        public void GameControlRequestsCarryWhatTheServerReads()
        {
            GameControlRequest scenario = OrderFactory.CreatePlayerSelectScenarioOrder("c01s01", 2);
            GameControlRequest orders = OrderFactory.CreateUnitWeaponOrdersOrder(WeaponOrders.WEAPON_HOLD_FIRE, "ship");
            GameControlRequest time = OrderFactory.CreateAutomaticTimeCompressionOnDetectionRequest(true, 5);
            Assert.Equal(new object[] { CommsMarshaller.GameControlRequestType.SelectScenario, "c01s01", 2 },
                new object[] { scenario.ControlRequestType, scenario.ControlParameterString, scenario.ControlParameterValue });
            Assert.Equal(new object[] { "ship", (int)WeaponOrders.WEAPON_HOLD_FIRE }, new object[] { orders.ControlParameterString, orders.ControlParameterValue });
            Assert.Equal(new object[] { true, 5 }, new object[] { time.IsParameter, time.ControlParameterValue });
            Assert.Equal("everyone", OrderFactory.CreateMessageToPlayers(SendMessageTo.ToAll, "everyone").Message);
        }

        [Fact]
        public void SpeedStepsMatchTheirSpeedsAndHeightsFollowTheUnitKind()
        {
            var ship = new UnitClass { MaxSpeedKph = 60, MilitaryMaxSpeedKph = 50, CruiseSpeedKph = 30, IsSurfaceShip = true };
            Assert.Equal(new[] { UnitSpeedType.Stopped, UnitSpeedType.Slow, UnitSpeedType.Loiter, UnitSpeedType.Cruise,
                UnitSpeedType.AboveCruise, UnitSpeedType.Military, UnitSpeedType.Max }, ship.GetPossibleSpeedTypes());
            Assert.Equal(UnitSpeedType.Stopped, ship.GetSpeedTypeFromKph(2));
            Assert.Equal(UnitSpeedType.Cruise, ship.GetSpeedTypeFromKph(20));
            Assert.Equal(UnitSpeedType.Max, ship.GetSpeedTypeFromKph(60));
            Assert.Equal(new[] { HeightDepthPoints.Surface }, ship.GetPossibleHeightDepth());

            var jet = new UnitClass { IsAircraft = true, MinSpeedKph = 200, CruiseSpeedKph = 800, MaxSpeedKph = 1800, LowestOperatingHeightM = 50, HighestOperatingHeightM = 9000 };
            Assert.DoesNotContain(UnitSpeedType.Stopped, jet.GetPossibleSpeedTypes());
            Assert.Equal(UnitSpeedType.Loiter, jet.GetSpeedTypeFromKph(250));
            Assert.Equal(new[] { HeightDepthPoints.Atmosphere, HeightDepthPoints.HighAltitude, HeightDepthPoints.MediumAltitude, HeightDepthPoints.LowAltitude },
                jet.GetPossibleHeightDepth());

            var sub = new UnitClass { IsSubmarine = true, LowestOperatingHeightM = -400 };
            Assert.Equal(HeightDepthPoints.Littoral, sub.GetPossibleHeightDepth().Last());
        }

        [Fact]
        public void LocalizedTextFallsBackToEnglishThenTheFirstText()
        {
            var text = new LocalizedText();
            Assert.Equal(string.Empty, text.GetLocalized());
            text.Texts.Add(new LocalizedTextEntry { Language = "no", Text = "Hei" });
            Assert.Equal("Hei", text.GetLocalized());
            text.Texts.Add(new LocalizedTextEntry { Language = "en", Text = "Hello" });
            Assert.Equal("Hello", text.GetLocalized());
        }

        [Fact]
        public void DataClassesLoadFromXml()
        {
            const string xml = "<UnitClass><Id>astute</Id><UnitType>Submarine</UnitType><WeaponLoads><UnitClassWeaponLoads><Name>std</Name>"
                + "<WeaponLoads><UnitClassWeaponLoad><WeaponClassId>tt</WeaponClassId><MaxAmmunition>6</MaxAmmunition></UnitClassWeaponLoad></WeaponLoads>"
                + "</UnitClassWeaponLoads></WeaponLoads></UnitClass>";
            var unitClass = (UnitClass)new XmlSerializer(typeof(UnitClass)).Deserialize(new StringReader(xml));
            Assert.Equal(6, unitClass.WeaponLoads.Single().WeaponLoads.Single().MaxAmmunition);

            var scenario = (GameScenario)new XmlSerializer(typeof(GameScenario)).Deserialize(new StringReader(
                "<GameScenario><GameName><Text Language=\"en\">Opening</Text></GameName><Alliences><GameScenarioAlliance><Id>NATO</Id>"
                + "<ScenarioPlayers><GameScenarioPlayer><Id>p1</Id><IsPlayableAsHuman>true</IsPlayableAsHuman></GameScenarioPlayer></ScenarioPlayers>"
                + "</GameScenarioAlliance></Alliences></GameScenario>"));
            Assert.Equal("Opening", scenario.GameName.GetLocalized());
            Assert.Equal("p1", scenario.GetPlayablePlayers().Single().Id);
            foreach (Type type in new[] { typeof(Campaign), typeof(Formation), typeof(User), typeof(WeaponClass), typeof(SensorClass), typeof(DialogCharacter) })
                new XmlSerializer(type).Serialize(new StringWriter(), Activator.CreateInstance(type));
        }

        [Fact]
        public void LoggerWritesIntoAFolderGivenWithBackslashes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nwcomms-" + Guid.NewGuid().ToString("N"));
            string previous = Logger.LogDir;
            try
            {
                Logger.LogDir = dir.Replace('/', '\\') + "\\Logs";
                new Logger().LogWarning("careful");
                Assert.Contains("careful", File.ReadAllText(Path.Combine(dir, "Logs", "NWComms.log")));
            }
            finally
            {
                Logger.LogDir = previous;
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
