using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Builds the requests and unit orders a client sends to the server, putting each argument
    /// where the server reads it.
    /// </summary>
    public static class OrderFactory
    {
        #region Game control requests

        static GameControlRequest CreateRequest(CommsMarshaller.GameControlRequestType requestType, string parameter, int value, bool isParameter)
        {
            return new GameControlRequest
            {
                ControlRequestType = requestType,
                ControlParameterString = parameter,
                ControlParameterValue = value,
                IsParameter = isParameter
            };
        }

        /// <summary>Skill 1 to 3 (easy to hard); -1 keeps the current one.</summary>
        public static GameControlRequest CreatePlayerSelectScenarioOrder(string scenarioId, int skillLevel)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.SelectScenario, scenarioId, skillLevel, false);
        }

        public static GameControlRequest CreateSetPlayerSelectCampaignOrder(string campaignId)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.SelectCampaign, campaignId, 0, false);
        }

        public static GameControlRequest CreateSetPlayerSelectUserOrder(string userId)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.SelectUser, userId, 0, false);
        }

        public static GameControlRequest CreateSetPlayerNameOrder(string playerName)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.SetPlayerName, playerName, 0, false);
        }

        public static GameControlRequest CreateUnitWeaponOrdersOrder(WeaponOrders weaponOrders, string unitId)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.UnitWeaponOrders, unitId, (int)weaponOrders, false);
        }

        /// <summary>Sets the player's default weapon orders, and when changeAllUnits those of all the player's units.</summary>
        public static GameControlRequest CreateGlobalWeaponOrdersOrder(WeaponOrders weaponOrders, bool changeAllUnits)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.GlobalWeaponOrders, null, (int)weaponOrders, changeAllUnits);
        }

        public static GameControlRequest CreateFriendOrFoeDesignationOrder(string detectedUnitId, FriendOrFoe friendOrFoe)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.FriendOrFoeDesignation, detectedUnitId, (int)friendOrFoe, false);
        }

        public static GameControlRequest CreateDefaultFoFDesignationRequest(bool isAllUnknownContactsHostile)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.DefaultFriendOrFoeDesignation, null, 0, isAllUnknownContactsHostile);
        }

        public static GameControlRequest CreateAutomaticEvasionStatusRequest(bool isAutomaticallyEvadingAttacks)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.AutomaticEvasion, null, 0, isAutomaticallyEvadingAttacks);
        }

        public static GameControlRequest CreateAutomaticActiveSensorResponseRequest(bool isAutomaticallyResponding)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.AutomaticActiveSensorResponse, null, 0, isAutomaticallyResponding);
        }

        public static GameControlRequest CreateAutomaticTimeCompressionOnDetectionRequest(bool isAutomaticallyChanging, int timeCompression)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnDetection, null, timeCompression, isAutomaticallyChanging);
        }

        public static GameControlRequest CreateAutomaticTimeCompressionOnBattleReportRequest(bool isAutomaticallyChanging, int timeCompression)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnBattleReport, null, timeCompression, isAutomaticallyChanging);
        }

        public static GameControlRequest CreateAutomaticTimeCompressionOnNoOrderRequest(bool isAutomaticallyChanging, int timeCompression)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.AutomaticTimeCompressionOnNoOrder, null, timeCompression, isAutomaticallyChanging);
        }

        /// <summary>Tells the scenario's event triggers that the player did what a tutorial step waits for.</summary>
        public static GameControlRequest CreateTriggerSignal(string signal)
        {
            return CreateRequest(CommsMarshaller.GameControlRequestType.TriggerSignal, signal, 0, false);
        }

        #endregion

        #region Chat

        public static MessageInfo CreateMessageToPlayers(string playerId, string message)
        {
            return new MessageInfo { ToPlayerId = playerId, Message = message };
        }

        public static MessageInfo CreateMessageToPlayers(SendMessageTo recipients, string message)
        {
            return new MessageInfo { ToPlayerId = string.Empty, Message = message };
        }

        #endregion

        #region Movement and attack

        static T CreateOrder<T>(string unitId, UnitOrderType orderType) where T : UnitOrder, new()
        {
            return new T { Id = unitId, UnitOrderType = orderType };
        }

        static UnitOrder CreateOrder(string unitId, UnitOrderType orderType)
        {
            return CreateOrder<UnitOrder>(unitId, orderType);
        }

        public static UnitMovementOrder CreateUnitMovementOrder(string unitId, PositionInfo position, bool removeExistingWaypoints)
        {
            var order = CreateOrder<UnitMovementOrder>(unitId, UnitOrderType.Move);
            order.Waypoints.Add(new WaypointInfo(position));
            order.RemoveAllExistingWaypoints = removeExistingWaypoints;
            return order;
        }

        public static UnitMovementOrder CreateUnitMovementOrder(string unitId, List<WaypointInfo> waypoints, UnitSpeedType speedType, bool isRecurring, bool removeExistingWaypoints)
        {
            var order = CreateOrder<UnitMovementOrder>(unitId, UnitOrderType.Move);
            order.Waypoints.AddRange(waypoints);
            order.UnitSpeedType = speedType;
            order.IsRecurring = isRecurring;
            order.RemoveAllExistingWaypoints = removeExistingWaypoints;
            return order;
        }

        /// <summary>Attacks a detected unit, or with targetIsGroup a detected group; with isGroupAttack the unit's group attacks.</summary>
        public static UnitEngagementOrder CreateEngagementOrder(string unitId, string targetId, string weaponClassId, EngagementOrderType engagementOrderType,
            EngagementStrength engagementStrength, bool isGroupAttack, bool targetIsGroup)
        {
            var order = CreateOrder<UnitEngagementOrder>(unitId, UnitOrderType.Attack);
            order.SecondId = targetId;
            order.WeaponClassId = weaponClassId;
            order.EngagementOrderType = engagementOrderType;
            order.EngagementStrength = engagementStrength;
            order.IsGroupAttack = isGroupAttack;
            order.IsTargetAGroup = targetIsGroup;
            return order;
        }

        public static UnitEngagementOrder CreateEngagePositionOrder(string unitId, PositionInfo position, string weaponClassId, EngagementOrderType engagementOrderType,
            EngagementStrength engagementStrength, int roundCount)
        {
            var order = CreateOrder<UnitEngagementOrder>(unitId, UnitOrderType.Attack);
            order.Position = position;
            order.WeaponClassId = weaponClassId;
            order.EngagementOrderType = engagementOrderType;
            order.EngagementStrength = engagementStrength;
            order.RoundCount = roundCount;
            return order;
        }

        public static UnitOrder CreateSetSpeedOrder(string unitId, UnitSpeedType speedType)
        {
            return CreateSetSpeedOrder(unitId, speedType, false);
        }

        /// <summary>With forGroup the whole group of the unit takes the speed.</summary>
        public static UnitOrder CreateSetSpeedOrder(string unitId, UnitSpeedType speedType, bool forGroup)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.SetSpeed);
            order.UnitSpeedType = speedType;
            order.IsParameter = forGroup;
            return order;
        }

        public static UnitOrder CreateSetElevationOrder(string unitId, HeightDepthPoints heightDepth)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.SetElevation);
            order.HeightDepthPoints = heightDepth;
            return order;
        }

        #endregion

        #region Aircraft

        /// <summary>The carrier launches the aircraft (ParameterList) to attack the detection (SecondId).</summary>
        public static UnitOrder CreateAircraftLaunchOrder(string carrierId, List<string> unitIds, DetectedUnitInfo target)
        {
            UnitOrder order = CreateOrder(carrierId, UnitOrderType.LAUNCH);
            order.ParameterList.AddRange(unitIds);
            order.SecondId = target.Id;
            return order;
        }

        /// <summary>The carrier launches the aircraft (ParameterList), which then carry out the movement order.</summary>
        public static UnitOrder CreateAircraftLaunchOrder(string carrierId, List<string> unitIds, UnitMovementOrder movementOrder)
        {
            UnitOrder order = CreateOrder(carrierId, UnitOrderType.LAUNCH);
            order.ParameterList.AddRange(unitIds);
            order.UnitOrders.Add(movementOrder);
            return order;
        }

        public static UnitOrder CreateChangeAircraftLoadoutOrder(string carrierId, string unitId, string weaponLoadName)
        {
            UnitOrder order = CreateOrder(carrierId, UnitOrderType.ChangeAircraftLoadout);
            order.SecondId = unitId;
            order.StringParameter = weaponLoadName;
            return order;
        }

        public static UnitOrder CreateReturnToBaseOrder(string unitId)
        {
            return CreateOrder(unitId, UnitOrderType.ReturnToFriendlyBase);
        }

        public static UnitOrder CreateSetBaseOrder(string unitId, string carrierId)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.SetHomeBase);
            order.SecondId = carrierId;
            return order;
        }

        public static UnitOrder CreateRefuelInAirOrder(string unitId, string tankerId)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.RefuelInAir);
            order.SecondId = tankerId;
            return order;
        }

        #endregion

        #region Sensors

        public static UnitOrder CreateSensorActivationOrder(string unitId, string sensorId, bool isActive)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.Sensor);
            order.SecondId = sensorId;
            order.IsParameter = isActive;
            return order;
        }

        public static UnitOrder CreateSensorDeploymentOrder(string unitId, string sensorId, bool isDeployed, bool isDeep)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.ReadyStatus);
            order.SecondId = sensorId;
            order.IsParameter = isDeployed;
            order.IsDeep = isDeep;
            return order;
        }

        #endregion

        #region Groups and formations

        public static UnitOrder CreateNewGroupFormationOrder(string mainUnitId, Formation formation)
        {
            UnitOrder order = CreateOrder(mainUnitId, UnitOrderType.SetFormation);
            order.Formation = formation;
            return order;
        }

        public static UnitOrder CreateSetUnitFormationOrder(string unitId, string formationPositionId)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.SetFormationPosition);
            order.SecondId = formationPositionId;
            return order;
        }

        /// <summary>The units (ParameterList) join the group (SecondId), or with no group id form a new one led by the main unit.</summary>
        public static UnitOrder CreateJoinGroupOrder(string groupId, string mainUnitId, List<string> unitIds)
        {
            UnitOrder order = CreateOrder(mainUnitId, UnitOrderType.JoinGroup);
            order.SecondId = groupId;
            order.ParameterList.AddRange(unitIds);
            return order;
        }

        /// <summary>The units (ParameterList) leave the main unit's group and form a group of their own.</summary>
        public static UnitOrder CreateSplitGroupOrder(string mainUnitId, List<string> unitIds)
        {
            UnitOrder order = CreateOrder(mainUnitId, UnitOrderType.SplitGroup);
            order.ParameterList.AddRange(unitIds);
            return order;
        }

        #endregion

        #region Special orders

        static UnitOrder CreateSpecialOrder(string unitId, SpecialOrders specialOrders, PositionInfo position)
        {
            UnitOrder order = CreateOrder(unitId, UnitOrderType.SpecialOrder);
            order.SpecialOrders = specialOrders;
            order.Position = position;
            return order;
        }

        /// <summary>Drops one mine at the position, or with dropAll a minefield of all the unit's mines.</summary>
        public static UnitOrder CreateMineDeploymentOrder(string unitId, PositionInfo position, bool dropAll)
        {
            UnitOrder order = CreateSpecialOrder(unitId, SpecialOrders.DropMine, position);
            order.IsParameter = dropAll;
            return order;
        }

        public static UnitOrder CreateSonobuoyDeploymentOrder(string unitId, PositionInfo position, bool isActive, bool isIntermediateDepth)
        {
            UnitOrder order = CreateSpecialOrder(unitId, SpecialOrders.DropSonobuoy, position);
            order.IsParameter = isActive;
            order.IsDeep = !isIntermediateDepth;
            return order;
        }

        /// <summary>Drops a field of sonobuoys in a ring of the radius around the position.</summary>
        public static UnitOrder CreateSonobuoyDeploymentOrder(string unitId, PositionInfo position, bool isActive, float radiusM)
        {
            UnitOrder order = CreateSpecialOrder(unitId, SpecialOrders.DropSonobuoy, position);
            order.IsParameter = isActive;
            order.RadiusM = radiusM;
            return order;
        }

        public static UnitOrder CreateCommunicationDegradationJammingOrder(string unitId, PositionInfo position)
        {
            return CreateSpecialOrder(unitId, SpecialOrders.JamCommunications, position);
        }

        public static UnitOrder CreateRadarDegradationJammingOrder(string unitId, PositionInfo position)
        {
            return CreateSpecialOrder(unitId, SpecialOrders.JamRadar, position);
        }

        public static UnitOrder CreateRadarDistortionOrder(string unitId, PositionInfo position)
        {
            return CreateSpecialOrder(unitId, SpecialOrders.DistortRadar, position);
        }

        #endregion
    }
}
