// The game's rules as a player meets them in the mission "First contact": closing in on a target out
// of range. Every test leaves no connection or game server behind; the in-process game server
// listens on 127.0.0.1:2055.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using RALRENOR.NavalWar.NWComms.GameConstants;
using static Tests.PlayHelpers;
using ServerManager = RALRENOR.NavalWar.NWData.GameManager;

namespace Tests
{
	[Collection("NWData")]
	public class GameRulesTests : IDisposable, IClassFixture<MenuJobsEnd>
	{
		public GameRulesTests()
		{
			StartFirstContact();
		}

		public void Dispose()
		{
			Leave();
		}

		private static RALRENOR.NavalWar.NWData.GamePlay.Game ServerGame
		{
			get { return ServerManager.Instance.Game; }
		}

		// Issue 12, item 4.
		[Fact]
		public void AStoppedFrigateOrderedToCloseInSailsAtCruiseSpeed()
		{
			Play();
			// The enemy frigate shows beyond the task group's missile range.
			ServerGame.Players.Single(p => p.IsComputerPlayer).Units.First().Position.SetNewCoordinate(68.3, 4.0);
			Unit unit = SelectOnMap();
			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = ServerGame.GetUnitById(unit.Id);
			Engine.PressKey(KeyCode.M);
			Engine.Run(0.2f);
			PressOn(iGUICode_Game.Instance.moveSpeedPanel.items[0]);
			Engine.PressKey(KeyCode.Escape);
			iGUICode_Game.Instance.gameSpeed.setSelectedTimeCompression(60);
			RunUntil(() => frigate.ActualSpeedKph == 0 && UnitManager.Instance.DetectedUnits.Count > 0, 15);
			iGUICode_Game.Instance.gameSpeed.setSelectedTimeCompression(1);
			// "Close in" from the battle planner, as a right click on the detection gives it.
			OrderManager.Instance.Attack(unit, (DetectedUnit)UnitManager.Instance.DetectedUnits.First(), EngagementOrderType.Sail, EngagementStrength.Lethal, false, false, false);

			RunUntil(() => frigate.ActualSpeedKph >= frigate.UnitClass.CruiseSpeedKph, 10);
		}
	}
}
