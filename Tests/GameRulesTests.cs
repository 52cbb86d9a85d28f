// The game's rules as a player meets them in the mission "First contact": closing in on a target out
// of range, dropping a sonobuoy or a field of them, laying mines and jamming, splitting the task group and joining its ships again. Every test leaves no connection or game server behind; the in-process game server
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
			OrderManager.Instance.Attack(unit, UnitManager.Instance.DetectedUnits.First(), EngagementOrderType.Sail, EngagementStrength.Lethal, false, false, false);

			RunUntil(() => frigate.ActualSpeedKph >= frigate.UnitClass.CruiseSpeedKph, 10);
		}

		[Fact]
		public void SplittingTheTaskGroupListsBothFrigatesOnTheirOwnAndJoiningThemMakesAGroupAgain()
		{
			Play();
			Click("Units");
			Click("Frigate Bravo");
			Engine.PressKey(KeyCode.G);
			Engine.Run(1f);
			iGUICode_Game hud = iGUICode_Game.Instance;
			ClickOnGroupPanel(hud, "Frigate Bravo");
			Click("Split");

			RunUntil(() => hud.infoUnitsSingleUnitsContainer.items.OfType<iGUIButtonUnit>().Count() == 2 && !hud.selectedGroupsContainer.items.Any(e => e.userData is Group), 5);

			// The panel lists them ungrouped now: joined, they make a group again.
			ClickOnGroupPanel(hud, "Frigate Alpha");
			ClickOnGroupPanel(hud, "Frigate Bravo");
			Click("Join");
			RunUntil(() => UnitManager.Instance.PlayerUnits.All(u => u.Group != null && u.Group == UnitManager.Instance.PlayerUnits.First().Group), 5);
		}

		private static void ClickOnGroupPanel(iGUICode_Game hud, string unitName)
		{
			ClickAt(Engine.DrawnControls.Last(c => c.text == unitName && hud.unitGroupScrollView.rect.Contains(c.rect.center)).rect);
		}

		/// <summary>Selects the unit from the Units list, zooms the map in with the wheel, shows the unit above the order panels and opens its special orders.</summary>
		private static Unit ZoomOn(string unitName)
		{
			Click("Units");
			Click(unitName);
			ZoomMap(15);
			Unit unit = UnitManager.Instance.SelectedUnits.OfType<Unit>().Single();
			CameraManager.Instance.SetCameraFocus(unit.SatMapPosition + new Vector3(0, 0, -8), 0);
			Engine.PressKey(KeyCode.P);
			Engine.Run(1f);
			return unit;
		}

		/// <summary>Right clicks on the unit's place on the map.</summary>
		private static void RightClickOn(Unit unit)
		{
			HoverOn(unit.SatMapPosition);
			Press(1);
		}

		private static int Ammunition(RALRENOR.NavalWar.NWData.Units.BaseUnit unit, string weaponClassId)
		{
			return unit.Weapons.Single(w => w.WeaponClass.Id == weaponClassId).AmmunitionRemaining;
		}

		[Fact]
		public void ARightClickWithTheSonobuoyTabOpenDropsABuoy()
		{
			Play();
			Unit bravo = ZoomOn("Frigate Bravo");
			Assert.Equal(SpecialOrders.DropSonobuoy, OrderManager.Instance.CurrentSpecialOrder);
			RightClickOn(bravo);

			RunUntil(() => Ammunition(ServerGame.GetUnitById(bravo.Id), "sonobuoys") == 15, 5);
		}

		[Fact]
		public void ARightDragWithTheSonobuoyTabOpenOrdersAFieldOfAtLeastFiveKilometres()
		{
			Play();
			Unit bravo = ZoomOn("Frigate Bravo");
			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = ServerGame.GetUnitById(bravo.Id);
			RightDrag(new Vector2(600, 300), new Vector2(610, 310));
			Assert.NotNull(Drawn(string.Format(Language.Get("UNIT_ORDER_DROP_SONOBUOY_AREA_FAIL"), 5 + Language.Get("UNIT_TYPE_KM2_SHORT").ToLower())));

			RightDrag(new Vector2(500, 150), new Vector2(700, 350));
			RunUntil(() => frigate.MovementOrder.GetWaypoints().Any(wp => wp.Orders.Any(o => o.SpecialOrders == SpecialOrders.DropSonobuoy && o.RadiusM >= 5000)), 5);
		}

		[Fact]
		public void TheMinesAndJammingTabsLayMinesAndJamTheEnemysRadar()
		{
			Play();
			Unit alpha = ZoomOn("Frigate Alpha");
			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = ServerGame.GetUnitById(alpha.Id);
			// The tab switches on the first jamming the unit has.
			Click("Jamming");
			RightClickOn(alpha);
			RunUntil(() => Ammunition(frigate, "radar_jammer") < 4, 5);
			// The jamming area shows on the map for its time.
			RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(JammingAreaGfx)).Cast<JammingAreaGfx>().Any(area => area.TimeToLive > 0), 5);
			Assert.True(ServerGame.GetJammingDegradationPercent(frigate.Position.Coordinate, ServerGame.Players.Single(p => p.IsComputerPlayer)) > 0);
			// The jammer's new count reaches the panel, which stays on the tab the player chose.
			RunUntil(() => alpha.Weapons.Single(w => w.Class.Id == "radar_jammer").Info.AmmunitionRemaining < 4, 5);
			Assert.Equal(SpecialOrders.JamRadar, OrderManager.Instance.CurrentSpecialOrder);

			Click("Mines");
			RightClickOn(alpha);
			RunUntil(() => Ammunition(frigate, "mines") < 8, 5);
			// Mines ordered beyond the layer's reach: the stopped frigate sails there first.
			HoverOn(OnScreen(alpha.SatMapPosition) + new Vector2(150, -100), false);
			Press(1);
			RunUntil(() => frigate.ActualSpeedKph > 0, 5);
		}
	}
}
