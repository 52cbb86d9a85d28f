using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// What the clients ask of the game: requests about the game as a whole, their players'
    /// settings, chat, and orders to their units (which go into the units' order queues).
    /// </summary>
    public partial class Game
    {
        #region Game control requests

        void HandleGameControlRequest(Player player, GameControlRequest request)
        {
            switch (request.ControlRequestType)
            {
                case CommsMarshaller.GameControlRequestType.SelectUser:
                    player.UserId = request.ControlParameterString;
                    break;
                case CommsMarshaller.GameControlRequestType.SetPlayerName:
                    player.Name = request.ControlParameterString;
                    SendGameInfo();
                    break;
                case CommsMarshaller.GameControlRequestType.SelectCampaign:
                    // No game info yet: the client selects the campaign's scenario next, and until
                    // then a game info would take its scenario away from it.
                    CampaignId = request.ControlParameterString;
                    break;
                case CommsMarshaller.GameControlRequestType.SelectScenario:
                    SelectScenario(player, request.ControlParameterString, request.ControlParameterValue);
                    break;
                case CommsMarshaller.GameControlRequestType.SelectPlayer:
                    SelectScenarioPlayer(player, request.ControlParameterString);
                    break;
                case CommsMarshaller.GameControlRequestType.BattleConfirmation:
                    foreach (Player other in HumanPlayers.Where(p => p != player))
                    {
                        SendToClient(other, GameControlRequest.CreateControlRequestObject(CommsMarshaller.GameControlRequestType.FocusGameView));
                    }
                    break;
                case CommsMarshaller.GameControlRequestType.ClientGameStart:
                    StartClient(player);
                    break;
                case CommsMarshaller.GameControlRequestType.ServerGameStart:
                    StartPlay();
                    break;
                case CommsMarshaller.GameControlRequestType.ServerGameTerminate:
                    Terminate();
                    break;
                case CommsMarshaller.GameControlRequestType.TimeCompressionRequest:
                    RealTimeCompressionFactor = Math.Max(0, request.ControlParameterValue);
                    SendGameInfo();
                    if (IsMultiplayer)
                    {
                        foreach (Player other in HumanPlayers.Where(p => p != player))
                        {
                            other.Send(new GameStateInfo(GameStateInfoType.MultiTimeCompressionChanged, player.Id) { Count = request.ControlParameterValue });
                        }
                    }
                    break;
                case CommsMarshaller.GameControlRequestType.UnitWeaponOrders:
                {
                    BaseUnit unit = player.GetUnitById(request.ControlParameterString);
                    if (unit != null)
                    {
                        unit.WeaponOrders = (WeaponOrders)request.ControlParameterValue;
                        unit.SetDirty(DirtyStatus.AttributesChanged);
                    }
                    break;
                }
                case CommsMarshaller.GameControlRequestType.GlobalWeaponOrders:
                    player.DefaultWeaponOrders = (WeaponOrders)request.ControlParameterValue;
                    if (request.IsParameter)
                    {
                        foreach (BaseUnit unit in player.Units)
                        {
                            unit.WeaponOrders = player.DefaultWeaponOrders;
                            unit.SetDirty(DirtyStatus.AttributesChanged);
                        }
                    }
                    break;
                case CommsMarshaller.GameControlRequestType.FriendOrFoeDesignation:
                {
                    DetectedUnit detectedUnit = player.GetDetectedUnitById(request.ControlParameterString);
                    if (detectedUnit != null)
                    {
                        detectedUnit.FriendOrFoeClassification = (FriendOrFoe)request.ControlParameterValue;
                        detectedUnit.SetDirty(DirtyStatus.AttributesChanged);
                    }
                    break;
                }
                case CommsMarshaller.GameControlRequestType.DefaultFriendOrFoeDesignation:
                    player.IsAllUnknownContactsHostile = request.IsParameter;
                    break;
                case CommsMarshaller.GameControlRequestType.AutomaticEvasion:
                    player.IsAutomaticallyEvadingAttacks = request.IsParameter;
                    break;
                case CommsMarshaller.GameControlRequestType.AutomaticActiveSensorResponse:
                    player.IsAutomaticallyRespondingToActiveSensor = request.IsParameter;
                    break;
                case CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnDetection:
                    player.IsAutomaticallyChangingTimeOnDetection = request.IsParameter;
                    player.TimeCompressionOnDetection = request.ControlParameterValue;
                    break;
                case CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnBattleReport:
                    player.IsAutomaticallyChangingTimeOnBattleReport = request.IsParameter;
                    player.TimeCompressionOnBattleReport = request.ControlParameterValue;
                    break;
                case CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnNoOrder:
                    player.IsAutomaticallyChangingTimeOnNoOrder = request.IsParameter;
                    player.TimeCompressionOnNoOrder = request.ControlParameterValue;
                    break;
                case CommsMarshaller.GameControlRequestType.TriggerSignal:
                    player.ReceiveTriggerSignal(request.ControlParameterString);
                    break;
            }
        }

        /// <summary>
        /// Sets the game up for the scenario the administrator (the host's client) asks for, before
        /// play starts; the clients' sides are given up, those chosen before any scenario was
        /// loaded are taken, and skill -1 keeps the skill level.
        /// </summary>
        void SelectScenario(Player player, string scenarioId, int skillLevel)
        {
            if (!player.IsAdministrator)
            {
                // A joining client that does not know yet that it is not the host asks for the scenario too.
                return;
            }
            GameScenario scenario = GameManager.Instance.GameData.GetGameScenarioById(scenarioId);
            if (scenario == null || IsGamePlayStarted)
            {
                player.Send(new GameStateInfo(GameStateInfoType.PlayerPlatformFailedToReceiveScenario, scenarioId));
                return;
            }
            foreach (Player side in Players.Where(p => p.TcpPlayerIndex > 0).ToList())
            {
                ReleaseSide(side);
            }
            LoadScenario(scenario, skillLevel > 0 ? skillLevel : Math.Max(1, SkillLevel));
            foreach (Player waiting in _LobbyPlayers.Where(p => p.ScenarioPlayerId != null).ToList())
            {
                string scenarioPlayerId = waiting.ScenarioPlayerId;
                waiting.ScenarioPlayerId = null;
                SelectScenarioPlayer(waiting, scenarioPlayerId);
            }
            SendGameInfo();
            foreach (Player client in HumanPlayers)
            {
                SendPlayerInfo(client);
            }
        }

        /// <summary>The client plays the scenario player (a side a person may play that no other client plays).</summary>
        void SelectScenarioPlayer(Player player, string scenarioPlayerId)
        {
            if (CurrentScenario == null && _LobbyPlayers.Contains(player))
            {
                // A joining client may choose before the host's scenario is loaded: it takes the side then.
                player.ScenarioPlayerId = scenarioPlayerId;
                return;
            }
            bool isPlayable = CurrentScenario != null &&
                              CurrentScenario.GetPlayablePlayers().Any(p => string.Equals(p.Id, scenarioPlayerId, StringComparison.OrdinalIgnoreCase));
            Player side = Players.FirstOrDefault(p => p.TcpPlayerIndex == 0 &&
                                                      string.Equals(p.ScenarioPlayerId, scenarioPlayerId, StringComparison.OrdinalIgnoreCase));
            if (!isPlayable || side == null || IsGamePlayStarted)
            {
                GameManager.Instance.Log.LogWarning(string.Format("SelectPlayer: {0} cannot play {1}.", player.Name, scenarioPlayerId));
                SendPlayerInfo(player);
                return;
            }
            if (Players.Contains(player))
            {
                player = ReleaseSide(player);
            }
            _LobbyPlayers.Remove(player);
            _LastSentPlayerInfos.Remove(player);
            side.TakeClientFrom(player);
            SendPlayerInfo(side);
            SendGameInfo();
        }

        /// <summary>The client leaves its side to the computer and waits, not on a side.</summary>
        Player ReleaseSide(Player side)
        {
            var player = new Player();
            player.TakeClientFrom(side);
            _LastSentPlayerInfos.Remove(side);
            _LobbyPlayers.Add(player);
            return player;
        }

        /// <summary>
        /// The client has loaded the game view: a client on no side (a joining player left on
        /// random in the lobby) takes a free side, and it gets the whole state of its player. In a
        /// game of several persons, play starts once enough of them are ready.
        /// </summary>
        void StartClient(Player player)
        {
            if (_LobbyPlayers.Contains(player) && CurrentScenario != null)
            {
                List<GameScenarioPlayer> freeSides = CurrentScenario.GetPlayablePlayers()
                    .Where(s => Players.Any(p => p.TcpPlayerIndex == 0 && p.ScenarioPlayerId == s.Id)).ToList();
                if (freeSides.Count > 0)
                {
                    int clientId = player.TcpPlayerIndex;
                    SelectScenarioPlayer(player, freeSides[GameManager.Instance.GetRandomNumber(freeSides.Count)].Id);
                    player = GetPlayerByClientId(clientId);
                }
            }
            player.IsClientReady = true;
            foreach (BaseUnit unit in player.Units)
            {
                unit.SetDirty(DirtyStatus.Complete);
            }
            foreach (Group group in player.Groups)
            {
                group.DirtySetting = DirtyStatus.IsDirty;
            }
            foreach (DetectedUnit detectedUnit in player.DetectedUnits)
            {
                detectedUnit.SetDirty(DirtyStatus.IsDirty);
            }
            foreach (DetectedGroup detectedGroup in player.DetectedGroups)
            {
                detectedGroup.DirtySetting = DirtyStatus.IsDirty;
            }
            SendToClient(player, GetGameInfo());
            SendPlayerInfo(player);
            if (IsMultiplayer && Players.Count(p => p.TcpPlayerIndex > 0 && p.IsClientReady) >= MinNonComputerPlayersToStartGame)
            {
                StartPlay();
            }
        }

        /// <summary>
        /// Starts play, records the scenario as played by the clients' users, and sends each
        /// client its tutorial's first steps.
        /// </summary>
        void StartPlay()
        {
            if (!IsGamePlayStarted && CurrentScenario != null)
            {
                IsGamePlayStarted = true;
                if (!string.IsNullOrEmpty(CampaignId))
                {
                    foreach (Player player in Players.Where(p => p.TcpPlayerIndex > 0 && !string.IsNullOrEmpty(p.UserId)))
                    {
                        GameManager.Instance.GameData.AddUserPlayedScenario(player.UserId, CampaignId, CurrentScenario.Id);
                    }
                }
                foreach (Player player in Players.Where(p => p.TcpPlayerIndex > 0))
                {
                    player.TutorialSteps = CurrentScenario.GetPlayablePlayers().First(s => s.Id == player.ScenarioPlayerId).TutorialSteps.ToList();
                    player.SendTutorialSteps();
                }
            }
            SendGameInfo();
        }

        #endregion

        #region Chat

        /// <summary>Passes a chat line on to the player it is for, or to all other persons.</summary>
        void HandleChatMessage(Player player, MessageInfo message)
        {
            var relayed = new MessageInfo
            {
                FromPlayerId = player.Id,
                FromPlayerName = player.Name,
                ToPlayerId = message.ToPlayerId,
                Message = message.Message,
                Priority = message.Priority
            };
            foreach (Player other in HumanPlayers.Where(p => p != player && (string.IsNullOrEmpty(message.ToPlayerId) || p.Id == message.ToPlayerId)))
            {
                SendToClient(other, relayed);
            }
        }

        #endregion

        #region Unit orders

        /// <summary>Turns a client's order to one of its player's units into the unit's orders.</summary>
        void HandleUnitOrder(Player player, UnitOrder unitOrder)
        {
            BaseUnit unit = player.GetUnitById(unitOrder.Id);
            if (unit == null)
            {
                GameManager.Instance.Log.LogWarning(string.Format("Unit order {0} for unknown unit {1} of {2}.", unitOrder.UnitOrderType, unitOrder.Id, player.Name));
                return;
            }
            player.ReceiveTriggerSignal(unitOrder.UnitOrderType.ToString());
            if (unitOrder.UnitOrderType == UnitOrderType.LAUNCH)
            {
                unit.Orders.Enqueue(CreateLaunchOrder(player, unit, unitOrder));
                return;
            }
            BaseOrder order = CreateOrder(player, unitOrder);
            if (order != null)
            {
                unit.Orders.Enqueue(order);
            }
        }

        BaseOrder CreateOrder(Player player, UnitOrder unitOrder)
        {
            var order = new BaseOrder(player, OrderType.Move)
            {
                SecondId = unitOrder.SecondId,
                IsParameter = unitOrder.IsParameter,
                StringParameter = unitOrder.StringParameter,
                ParameterList = unitOrder.ParameterList.ToList(),
                Position = unitOrder.Position == null ? null : new Position(unitOrder.Position),
                RadiusM = unitOrder.RadiusM,
                UnitSpeedType = unitOrder.UnitSpeedType,
                HeightDepthPoints = unitOrder.HeightDepthPoints,
                SpecialOrders = unitOrder.SpecialOrders,
                Formation = unitOrder.Formation,
                RemoveAllExistingWaypoints = unitOrder.RemoveAllExistingWaypoints
            };

            switch (unitOrder.UnitOrderType)
            {
                case UnitOrderType.Move:
                {
                    var movementOrder = unitOrder as UnitMovementOrder;
                    if (movementOrder == null)
                    {
                        return null;
                    }
                    var move = new MovementOrder
                    {
                        OwnerPlayer = player,
                        UnitSpeedType = movementOrder.UnitSpeedType,
                        RemoveAllExistingWaypoints = movementOrder.RemoveAllExistingWaypoints,
                        IsRecurring = movementOrder.IsRecurring || movementOrder.IsParameter
                    };
                    foreach (WaypointInfo waypointInfo in movementOrder.Waypoints.Where(w => w.Position != null))
                    {
                        move.AddWaypoint(new Waypoint(new Position(waypointInfo.Position)));
                    }
                    return move;
                }
                case UnitOrderType.Attack:
                {
                    var engagement = unitOrder as UnitEngagementOrder;
                    if (engagement == null)
                    {
                        return null;
                    }
                    var attack = new EngagementOrder
                    {
                        OwnerPlayer = player,
                        EngagementOrderType = engagement.EngagementOrderType,
                        EngagementStrength = engagement.EngagementStrength,
                        WeaponClassId = engagement.WeaponClassId,
                        IsGroupAttack = engagement.IsGroupAttack,
                        RoundCount = engagement.RoundCount,
                        UnitSpeedType = engagement.UnitSpeedType,
                        Position = order.Position
                    };
                    if (engagement.IsTargetAGroup)
                    {
                        attack.TargetDetectedGroup = player.DetectedGroups.FirstOrDefault(g => g.Id == engagement.SecondId);
                    }
                    else if (order.Position == null)
                    {
                        attack.TargetDetectedUnit = player.GetDetectedUnitById(engagement.SecondId);
                    }
                    return attack;
                }
                case UnitOrderType.SetSpeed:
                    order.OrderType = OrderType.SetSpeed;
                    break;
                case UnitOrderType.SetElevation:
                    order.OrderType = OrderType.SetElevation;
                    break;
                case UnitOrderType.Sensor:
                    order.OrderType = OrderType.SetSensorActivePassive;
                    break;
                case UnitOrderType.ReadyStatus:
                    // A value lowers a variable depth sensor to an intermediate depth rather than deep.
                    order.OrderType = OrderType.SetSensorOperational;
                    order.ValueParameter = unitOrder.IsDeep ? 0 : 1;
                    break;
                case UnitOrderType.ChangeAircraftLoadout:
                    order.OrderType = OrderType.SetWeaponLoad;
                    break;
                case UnitOrderType.ReturnToFriendlyBase:
                case UnitOrderType.SetHomeBase:
                    order.OrderType = OrderType.ReturnToBase;
                    break;
                case UnitOrderType.RefuelInAir:
                    order.OrderType = OrderType.RefuelInAir;
                    break;
                case UnitOrderType.SetFormation:
                    order.OrderType = OrderType.SetTacticalFormation;
                    break;
                case UnitOrderType.SetFormationPosition:
                    order.OrderType = OrderType.MoveToTacticalPosition;
                    break;
                case UnitOrderType.JoinGroup:
                    order.OrderType = OrderType.JoinNewGroup;
                    break;
                case UnitOrderType.SplitGroup:
                    order.OrderType = OrderType.SplitGroup;
                    break;
                case UnitOrderType.SpecialOrder:
                    order.OrderType = OrderType.SpecialWeapons;
                    order.ValueParameter = unitOrder.IsDeep ? 0 : 1;
                    break;
                default:
                    return null;
            }
            return order;
        }

        /// <summary>
        /// The carrier launches the aircraft (ParameterList) as a group; its lead carries out the
        /// order's further orders, or attacks the detection SecondId names.
        /// </summary>
        LaunchAircraftOrder CreateLaunchOrder(Player player, BaseUnit carrier, UnitOrder unitOrder)
        {
            var launch = new LaunchAircraftOrder(player);
            if (carrier.AircraftHangar != null)
            {
                launch.UnitList.AddRange(carrier.AircraftHangar.Aircraft.Where(a => unitOrder.ParameterList.Contains(a.Id)));
            }
            foreach (UnitOrder groupOrder in unitOrder.UnitOrders)
            {
                BaseOrder order = CreateOrder(player, groupOrder);
                if (order != null)
                {
                    launch.Orders.Add(order);
                }
            }
            DetectedUnit target = string.IsNullOrEmpty(unitOrder.SecondId) ? null : player.GetDetectedUnitById(unitOrder.SecondId);
            if (target != null)
            {
                launch.Orders.Add(new EngagementOrder(target, EngagementOrderType.Sail) { OwnerPlayer = player, UnitSpeedType = UnitSpeedType.Max });
            }
            return launch;
        }

        #endregion
    }
}
