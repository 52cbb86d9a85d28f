// The mission as a player plays it: from the main menu a single mission ("First contact") is
// started and loads behind the loading screen into the Game scene; clicks and keys go to its HUD
// and its satellite map. Every test leaves no connection or game server behind; the in-process
// game server listens on 127.0.0.1:2055, hence the collection shared with the server's tests.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.PlayHelpers;
using ServerManager = RALRENOR.NavalWar.NWData.GameManager;

namespace Tests
{
	[Collection("NWData")]
	public class GameJobsTests : IDisposable, IClassFixture<MenuJobsEnd>
	{
		public GameJobsTests()
		{
			StartFirstContact();
		}

		public void Dispose()
		{
			Leave();
		}

		#region Helpers

		private static RALRENOR.NavalWar.NWData.GamePlay.Game ServerGame
		{
			get { return ServerManager.Instance.Game; }
		}

		/// <summary>The server's unit of the player with the name.</summary>
		private static RALRENOR.NavalWar.NWData.Units.BaseUnit OwnUnit(string name)
		{
			return ServerGame.Players.Single(p => !p.IsComputerPlayer).Units.Single(u => u.Name == name);
		}

		/// <summary>Launches the aircraft chosen on the open flight deck for a right click on the map, and waits for it in the air.</summary>
		private static void LaunchChosenAircraft(string name)
		{
			Click("Queue");
			Engine.MoveMouse(640, 200);
			Engine.Idle(3);
			Press(1);
			RunUntil(() => UnitManager.Instance.PlayerUnits.Any(u => u.Name == name), 10);
		}

		private static iGUICode_Game Hud
		{
			get { return iGUICode_Game.Instance; }
		}

		/// <summary>Moves the mouse onto a point of the screen and lets the map see it there.</summary>
		private static void MoveTo(Vector2 point)
		{
			Engine.MoveMouse(point.x, point.y);
			Engine.Run(0.1f);
		}

		#endregion

		[Fact]
		public void TheThreeDViewOfASecondMissionFollowsTheSelectedUnit()
		{
			// The 3D view's manager is kept from the mission before.
			Play();
			Leave();
			StartFirstContact();
			Play();
			Unit unit = SelectOnMap();
			Engine.Frame();

			Assert.True(CoolViewManager.Instance.WorldPosition.Coordinate.IsInDistanceOf(new Coordinate(unit.Position), 0.01f));
		}

		[Fact]
		public void AHelicopterQueuedOnTheFlightDeckTakesOffForARightClickedPointAndReturnsToBase()
		{
			Leave();
			StartSingleMission("Carrier hunt", "Normal");
			Play();
			Click("Units");
			Click("Frigate Charlie");
			Click("Flight deck");
			Engine.Run(1f);
			// The deck's first aircraft, the Lynx, is chosen when it opens.
			LaunchChosenAircraft("Lynx 1");

			// Sent back to its base, it lands on the frigate.
			Click("Lynx 1");
			Engine.PressKey(KeyCode.M);
			Engine.Run(1f);
			Click("Return to base");
			iGUICode_Game.Instance.gameSpeed.setSelectedTimeCompression(60);
			RunUntil(() => UnitManager.Instance.PlayerUnits.All(u => u.Name != "Lynx 1"), 20);
		}

		[Fact]
		public void ADepthChosenInTheMovePlannerGoesToTheSubmarine()
		{
			Leave();
			StartSingleMission("Carrier hunt", "Normal");
			Play();
			Click("Units");
			Click("Astute");
			Engine.PressKey(KeyCode.M);
			Engine.Run(1f);
			// The depths from the surface down; the submarine runs deeper.
			ClickAt(Hud.moveDepthContainer.items[0].rect);

			RunUntil(() => OwnUnit("Astute").UserDefinedElevation == RALRENOR.NavalWar.NWComms.GameConstants.HeightDepthPoints.Surface, 5);
		}

		[Fact]
		public void ALoadCheckedOnTheFlightDeckRearmsTheFighterAndAHelicopterTakesAnotherDeckAsItsBase()
		{
			Leave();
			StartSingleMission("Kola gap", "NATO");
			Play();
			Click("Units");
			Click("Liberty");
			Click("Flight deck");
			Engine.Run(1f);
			// The deck's first fighter, Hornet 1, is chosen; the second of its loads is the air superiority one.
			Rect loads = Hud.flightDeckWeaponLoadsCheckboxGrp.getAbsoluteRect();
			ClickAt(new Rect(loads.x, loads.y + loads.height / 2, loads.width, loads.height / 2));
			RALRENOR.NavalWar.NWData.Units.BaseUnit hornet = OwnUnit("Hornet 1");
			RunUntil(() => hornet.CurrentWeaponLoadName == "Air superiority", 5);

			// The Seahawk, launched, takes Frigate Delta's deck at a right click on it.
			Click("Seahawk 1");
			LaunchChosenAircraft("Seahawk 1");
			Engine.PressKey(KeyCode.Escape);
			Click("Seahawk 1");
			Unit delta = UnitManager.Instance.PlayerUnits.Single(u => u.Name == "Frigate Delta");
			// Zoomed in, the frigate's icon lies clear of the helicopter's.
			ZoomMap(15);
			CameraManager.Instance.SetCameraFocus(delta.SatMapPosition, 0);
			HoverOn(delta.SatMapPosition);
			Press(1);
			RALRENOR.NavalWar.NWData.Units.BaseUnit seahawk = OwnUnit("Seahawk 1");
			RunUntil(() => seahawk.LaunchedFromUnit.Name == "Frigate Delta", 5);
		}

		[Fact]
		public void TheBriefingShowsAndClosingItStartsPlay()
		{
			Assert.NotNull(Drawn("First contact"));
			Assert.False(ServerGame.IsGamePlayStarted);

			Play();
			Assert.True(ServerGame.IsGamePlayStarted);
			DateTime time = GameManager.Instance.GameCurrentTime;
			RunUntil(() => GameManager.Instance.GameCurrentTime > time, 10);
		}

		[Fact]
		public void TheSpeedButtonsAndKeysSetTheTimeCompression()
		{
			Play();
			Rect speed = Hud.gameSpeed.rect;
			ClickAt(new Rect(speed.x + speed.width * 2.5f / 5, speed.center.y, 0, 0));
			RunUntil(() => ServerGame.RealTimeCompressionFactor == 10 && GameManager.Instance.RealTimeCompressionFactor == 10, 10);

			Engine.PressKey(KeyCode.Minus);
			RunUntil(() => ServerGame.RealTimeCompressionFactor == 5, 10);
		}

		[Fact]
		public void AClickOnAUnitsIconSelectsIt()
		{
			Play();
			Unit unit = SelectOnMap();

			Assert.NotNull(unit);
			Assert.NotNull(Drawn(unit.GetLabel()));
		}

		[Fact]
		public void ARightClickOnTheMapMovesTheSelectedUnitThere()
		{
			Play();
			Unit unit = SelectOnMap();
			Vector2 from = OnScreen(unit.SatMapPosition);
			Engine.MoveMouse(from.x + 150, from.y);
			Engine.Frame();
			Press(1);

			Hud.gameSpeed.setSelectedTimeCompression(60);
			RunUntil(() => OnScreen(unit.SatMapPosition).x > from.x + 1, 10);
		}
	
		[Fact]
		public void ARightDragOnTheMapSendsTheSelectedUnitOnPatrolRoundTheArea()
		{
			Play();
			Unit unit = SelectOnMap();
			Vector2 at = OnScreen(unit.SatMapPosition);
			RightDrag(at + new Vector2(-100, -150), at + new Vector2(100, -50));

			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = ServerGame.GetUnitById(unit.Id);
			RunUntil(() => frigate.MovementOrder.IsRecurring && frigate.MovementOrder.CountWaypoints >= 4, 5);
		}

		[Fact]
		public void TheOrderKeysOpenTheirPanelsAndEscapeClosesThem()
		{
			Play();
			SelectOnMap();
			Engine.PressKey(KeyCode.M);
			Engine.Run(0.2f);
			Assert.Equal(OrderManager.OrderType.Move, OrderManager.Instance.CurrentOrder);
			Assert.True(Hud.movementPanel.enabled);

			Engine.PressKey(KeyCode.B);
			Engine.Run(0.2f);
			Assert.True(Hud.battlePanel.enabled);
			Assert.False(Hud.movementPanel.enabled);

			Engine.PressKey(KeyCode.Escape);
			Engine.Run(0.2f);
			Assert.Equal(OrderManager.OrderType.None, OrderManager.Instance.CurrentOrder);
			Assert.False(Hud.actionBarPanel.enabled);
		}

		[Fact]
		public void ChatTypedAfterTComesIntoTheChatList()
		{
			Play();
			Engine.PressKey(KeyCode.T);
			Engine.Run(0.2f);
			ClickAt(Hud.chatTextField.rect);
			Engine.TypeText("contact north");
			Engine.PressKey(KeyCode.Return);
			// The line comes into the chat list, which shows.
			RunUntil(() => Hud.chatListBox.enabled && Hud.chatListBox.items.Any(i => i.label.text.Contains("contact north")), 5);
			Assert.False(Hud.chatTextField.enabled);
		}

		[Fact]
		public void KeysTypedIntoTheChatWorkNoShortcut()
		{
			Play();
			SelectOnMap();
			Engine.PressKey(KeyCode.T);
			Engine.Run(0.2f);
			int compression = Hud.gameSpeed.selectedTimeCompression;
			Engine.PressKey(KeyCode.M);
			Engine.PressKey(KeyCode.KeypadPlus);
			Engine.Run(0.2f);

			Assert.False(Hud.movementPanel.enabled);
			Assert.Equal(compression, Hud.gameSpeed.selectedTimeCompression);
		}

		[Fact]
		public void ALostUnitIsReportedAsAGameEvent()
		{
			Play();
			Unit unit = UnitManager.Instance.PlayerUnits.OfType<Unit>().First();
			Message lost = null;
			MessageManager.MessageHandler heard = m => lost = m.Type == MessageType.UnitDestroyed && m.From == unit.Id ? m : lost;
			MessageManager.Instance.OnGameEventMessage += heard;
			ServerGame.GetUnitById(unit.Id).IsMarkedForDeletion = true;
			RunUntil(() => lost != null, 10);
			MessageManager.Instance.OnGameEventMessage -= heard;
		}

		[Fact]
		public void ASettingGoesToTheServerAndIsRemembered()
		{
			Play();
			Click("Settings");
			bool evading = Hud.settingsAutomaticEvasionTglBtn.value;
			ClickAt(Hud.settingsAutomaticEvasionTglBtn.rect);

			RunUntil(() => ServerGame.Players.Single(p => !p.IsComputerPlayer).IsAutomaticallyEvadingAttacks == !evading, 5);
			Assert.Equal(!evading, PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticEvasion"));
		}
	
		[Fact]
		public void TheForceListSelectsAUnitAndTheObjectivesShow()
		{
			Play();
			Assert.NotNull(Drawn("Sink the Russian frigate"));
			Click("Units");
			Click("Frigate Bravo");

			Assert.Equal("Frigate Bravo", UnitManager.Instance.SelectedUnits.Single().Name);
		}

		[Fact]
		public void AGroupsToggleInTheSelectionBarSelectsTheGroup()
		{
			Play();
			Click("Units");
			Click("Frigate Bravo");
			ClickAt(Hud.selectedGroupsContainer.items.OfType<iGUIToggleButton>().Single().rect);

			Assert.True(UnitManager.Instance.PlayerUnits.First().Group.IsSelected);
			Assert.All(Hud.selectedUnitsContainer.items.OfType<iGUIButtonUnit>(), button => Assert.True(button.highlighted));
		}

		[Fact]
		public void ABoxDraggedOnTheMapSelectsTheUnitsInsideIt()
		{
			Play();
			Vector3 alpha = UnitManager.Instance.PlayerUnits.Single(u => u.Name == "Frigate Alpha").SatMapPosition;
			Vector3 bravo = UnitManager.Instance.PlayerUnits.Single(u => u.Name == "Frigate Bravo").SatMapPosition;
			CameraManager.Instance.SetCameraFocus((alpha + bravo) / 2, 0);
			Engine.Run(0.2f);
			Vector2 a = OnScreen(alpha), b = OnScreen(bravo);
			Vector2 half = new Vector2(Mathf.Abs(a.x - b.x) / 2 + 40, Mathf.Abs(a.y - b.y) / 2 + 40);
			MoveTo((a + b) / 2 - half);
			Engine.PressMouse(0);
			Engine.Frame();
			MoveTo((a + b) / 2 + half);
			Engine.ReleaseMouse(0);
			Engine.Run(0.2f);

			Assert.Equal(new[] { "Frigate Alpha", "Frigate Bravo" }, UnitManager.Instance.SelectedUnits.Select(u => u.Name).OrderBy(n => n));
		}

		[Fact]
		public void ADetectionFromTheDetectionsListShowsAndTakesADesignation()
		{
			Play();
			// The enemy frigate comes within reach of the task group's ESM, too far off to be identified.
			ServerGame.Players.Single(p => p.IsComputerPlayer).Units.First().Position.SetNewCoordinate(68.3, 4.0);
			Hud.gameSpeed.setSelectedTimeCompression(10);
			RunUntil(() => UnitManager.Instance.DetectedUnits.Count > 0, 15);
			DetectedUnit detection = UnitManager.Instance.DetectedUnits.First();
			Click("Detections");
			Click(detection.Name);
			Assert.NotNull(Drawn(Language.Get("E_FriendOrFoe_" + detection.FriendOrFoeClassification)));
			// The own sensors that see it lie one under another.
			Assert.Equal(2, Hud.detectedUnitSensorsContainer.items.Select(i => i.rect.y).Distinct().Count());

			ClickAt(Hud.detectedUnitFoFDrpDwnLst.rect);
			Click(Language.Get("E_FriendOrFoe_Friend"));
			RunUntil(() => detection.FriendOrFoeClassification == RALRENOR.NavalWar.NWComms.GameConstants.FriendOrFoe.Friend, 5);
			Assert.Equal(RALRENOR.NavalWar.NWComms.GameConstants.FriendOrFoe.Friend,
				ServerGame.Players.Single(p => !p.IsComputerPlayer).GetDetectedUnitById(detection.Id).FriendOrFoeClassification);
			Assert.NotNull(Drawn(Language.Get("E_FriendOrFoe_Friend")));
		}

		// The small view's button swaps the views: the map, its scale and its wheel go into the small view, and back.
		[Fact]
		public void TheSmallViewsButtonSwapsTheMapIntoIt()
		{
			Play();
			Rect scale = Hud.measurerContainer.rect, small = Hud.maximizePanel.rect;
			Click("+");
			Assert.True(small.Contains(Hud.measurerContainer.rect.center) && Hud.measurerContainer.rect.center.x < small.center.x && Hud.measurerContainer.rect.center.y > small.center.y);
			float size = CameraManager.Instance.SateliteCamera.orthographicSize;
			ZoomMap(3, small.center);
			Assert.True(CameraManager.Instance.SateliteCamera.orthographicSize < size);

			Click("+");
			Assert.Equal(scale, Hud.measurerContainer.rect);
		}

		[Fact]
		public void AClickOnTheMinimapMovesTheMapThere()
		{
			Play();
			Rect minimap = Hud.miniMap1.rect;
			// The minimap shows the whole map, 180 degrees high.
			float unitsPerPixel = 180f * SatelliteMapManager.UnitsPerDegree / minimap.height;
			// The minimap takes the press once it has seen the mouse over it.
			Engine.MoveMouse(minimap.center.x + 20, minimap.center.y - 10);
			Engine.Frame();
			Press(0);
			Engine.Run(0.5f);

			Vector3 camera = CameraManager.Instance.SateliteCamera.transform.position;
			Assert.Equal(20 * unitsPerPixel, camera.x, 1f);
			Assert.Equal(10 * unitsPerPixel, camera.z, 1f);
		}
	
		[Fact]
		public void ASpeedChosenInTheMovePlannerGoesToTheUnit()
		{
			Play();
			Unit unit = SelectOnMap();
			Engine.PressKey(KeyCode.M);
			Engine.Run(0.2f);
			// A ship's speeds: stopped, slow, loiter, cruise, above cruise, military.
			iGUI.iGUIElement cruise = Hud.moveSpeedPanel.items[3];
			PressOn(cruise);

			RunUntil(() => ServerGame.GetUnitById(unit.Id).UserDefinedSpeed == RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType.Cruise, 5);
		}
	
		[Fact]
		public void AFormationPlacesNewOffsetGoesToItsShip()
		{
			Play();
			Click("Units");
			Click("Frigate Bravo");
			Engine.PressKey(KeyCode.G);
			Engine.Run(1f);
			ClickAt(Hud.formationPanelPositionDrpDwnLst.rect);
			Click("port");
			// The place shows the ship that holds it, the only one besides the group's leader.
			Assert.Equal(0, Hud.formationPanelUnitDrpDwnLst.selectedIndex);
			ClickAt(Hud.formationPanelOffsetRightTxtField.rect);
			for (int i = 0; i < 8; i++)
			{
				Engine.PressKey(KeyCode.Backspace);
			}
			Engine.TypeText("500");
			Engine.PressKey(KeyCode.Return);
			RunUntil(() => Drawn("Apply") != null, 5);
			Click("Apply");

			RALRENOR.NavalWar.NWData.Units.BaseUnit bravo = OwnUnit("Frigate Bravo");
			RunUntil(() => ((RALRENOR.NavalWar.NWData.OrderSystem.MovementFormationOrder)bravo.MovementOrder).PositionOffset.RightM == 500, 5);
		}

		[Fact]
		public void ARightClickOnADetectionAttacksItWithTheChosenWeapon()
		{
			Play();
			// The enemy frigate comes within the gun's reach of Frigate Alpha, so the gun is the weapon the frigate would choose.
			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = OwnUnit("Frigate Alpha");
			ServerGame.Players.Single(p => p.IsComputerPlayer).Units.First().Position.SetNewCoordinate(frigate.Position.Coordinate.LatitudeDeg + 0.05, frigate.Position.Coordinate.LongitudeDeg);
			Hud.gameSpeed.setSelectedTimeCompression(10);
			RunUntil(() => UnitManager.Instance.DetectedUnits.Count > 0, 15);
			Click("Units");
			Click("Frigate Alpha");
			// The anti-ship missile is chosen for the attack; zoomed in, the map shows the target above the battle planner it opens.
			Click("ASM (8)");
			ZoomMap(15);
			Vector3 target = UnitManager.Instance.DetectedUnits.First().SatMapPosition;
			float pixelsPerUnit = OnScreen(target).y - OnScreen(target + Vector3.forward).y;
			CameraManager.Instance.SetCameraFocus(target - Vector3.forward * (150 / pixelsPerUnit), 0);
			Engine.Run(1f);
			HoverOn(target);
			Press(1);

			// The frigate's message shows the frigate's icon.
			Assert.Equal("Icons/unit_type_frigate", Hud.unitMessagesLstBx.items.Single(i => i.label.text == Language.Get("UNIT_ORDER_ATTACK")).label.image.name);
			RunUntil(() => frigate.Weapons.Single(w => w.WeaponClass.Id == "ssm").AmmunitionRemaining < 8, 10);
		}
	
		[Fact]
		public void BearingFireShootsAtAPointInReachAndSailsAStoppedShipTowardsOneBeyond()
		{
			Play();
			Click("Units");
			Click("Frigate Alpha");
			// The weapon's button opens the battle planner with it.
			Click("Gun (300)");
			Engine.Run(1f);
			Click("Bearing");
			Unit alpha = UnitManager.Instance.SelectedUnits.OfType<Unit>().Single();
			RALRENOR.NavalWar.NWData.Units.BaseUnit frigate = ServerGame.GetUnitById(alpha.Id);
			RALRENOR.NavalWar.NWData.Units.BaseWeapon gun = frigate.Weapons.Single(w => w.WeaponClass.Id == "gun");
			// Zoomed in, a point a little north of the frigate is in the gun's reach.
			ZoomMap(10);
			CameraManager.Instance.SetCameraFocus(alpha.SatMapPosition + new Vector3(0, 0, -3), 0);
			Engine.Run(0.5f);
			HoverOn(OnScreen(alpha.SatMapPosition) + new Vector2(0, -60), false);
			Press(1);
			RunUntil(() => gun.AmmunitionRemaining < 300, 5);

			ZoomMap(-10);
			HoverOn(OnScreen(alpha.SatMapPosition) + new Vector2(0, -60), false);
			Press(1);
			RunUntil(() => frigate.ActualSpeedKph > 0, 5);
		}

		[Fact]
		public void HoldFireInTheBattlePlannerGoesToTheUnit()
		{
			Play();
			Unit unit = SelectOnMap();
			Engine.PressKey(KeyCode.B);
			Engine.Run(0.2f);
			// Fire at will, self defence, hold fire.
			iGUI.iGUIElement holdFire = Hud.btlPnlWeaponOrdersContainer.items[(int)RALRENOR.NavalWar.NWComms.GameConstants.WeaponOrders.WEAPON_HOLD_FIRE];
			PressOn(holdFire);

			RunUntil(() => ServerGame.GetUnitById(unit.Id).WeaponOrders == RALRENOR.NavalWar.NWComms.GameConstants.WeaponOrders.WEAPON_HOLD_FIRE, 5);
		}
	
		[Fact]
		public void TheSensorsPanelSwitchesASensor()
		{
			Play();
			Unit unit = SelectOnMap();
			Engine.PressKey(KeyCode.S);
			Engine.Run(0.2f);
			iGUI.iGUIElement sensor = Hud.sensorsPanelSensorsGridContainer.items[0];
			PressOn(sensor);
			Sensor chosen = (Sensor)((iGUIButtonSensor)sensor).sensor;
			bool active = Hud.sensorsPanelActiveToggleBtn.value;
			Click("Activate");

			RunUntil(() => ServerGame.GetUnitById(unit.Id).Sensors.Single(s => s.Id == chosen.Id).IsActive != active, 5);
		}
	}
}
