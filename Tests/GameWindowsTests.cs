// The Game scene's windows and prefabs as a player meets them in the single mission "First
// contact" (two own frigates, an enemy frigate far off): the quick menu, the result screen, the
// game log's battle reports and the units' map objects. Every test leaves no connection or game
// server behind; the in-process game server listens on 127.0.0.1:2055, hence the collection.
using System;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;
using Xunit;
using static Tests.PlayHelpers;
using ServerManager = RALRENOR.NavalWar.NWData.GameManager;

namespace Tests
{
	[Collection("NWData")]
	public class GameWindowsTests : IDisposable, IClassFixture<MenuJobsEnd>
	{
		public GameWindowsTests()
		{
			StartFirstContact();
			Play();
		}

		public void Dispose()
		{
			Leave();
		}

		/// <summary>A report of the enemy frigate's gun hitting an own frigate, as the server sends it.</summary>
		private static BattleDamageReport HitOn(Unit target, bool destroyed)
		{
			BattleDamageReport report = new BattleDamageReport();
			report.PlayerInflictingDamageId = ServerManager.Instance.Game.Players.Single(p => p.IsComputerPlayer).Id;
			report.PlatformInflictingDamageClassId = "frigate";
			report.WeaponClassId = "gun";
			report.PlayerSustainingDamageId = GameManager.Instance.PlayerInfo.Id;
			report.TargetPlatformId = target.Id;
			report.TargetPlatformClassId = "frigate";
			report.IsTargetHit = true;
			report.IsTargetPlatformDestroyed = destroyed;
			report.DamagePercent = destroyed ? 100 : 3;
			return report;
		}

		[Fact]
		public void AUnitsInfoMakesItsMapObjectWithItsPrefabs()
		{
			Unit frigate = UnitManager.Instance.PlayerUnits.First(u => u.ModelFileName == "frigate");
			BaseUnitSatMapIcon icon = frigate.Graphics.SatMapIcon;
			Assert.Equal("frigate(Clone)", icon.name);
			Assert.Same(frigate.Graphics.transform, icon.transform.parent);
			// Each icon has its own texture: the group's icon of the same model keeps its own.
			Assert.Equal(icon.Texture, icon.renderer.material.mainTexture);
			Assert.NotNull(icon.collider);
			// Its position is the unit's, on the units' layer of the map.
			Assert.Equal(frigate.SatMapPosition.x, icon.transform.position.x, 2);
			Assert.Equal(SatelliteMapManager.GetUnitLayer(frigate.UnitType), icon.transform.position.y);
			Assert.Equal("frigate(Clone)", frigate.CoolViewGraphics.transform.GetChild(0).name);
		}

		[Fact]
		public void EscPausesInTheQuickMenuWhichResumesOrExitsToTheMenu()
		{
			// Esc first leaves an order mode (one may be left from earlier play); the server confirms
			// the pause and its end.
			OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
			Engine.PressKey(KeyCode.Escape);
			RunUntil(() => GameManager.Instance.IsPaused, 5);
			Assert.Null(Drawn("Save"));
			Click("Resume");
			RunUntil(() => !GameManager.Instance.IsPaused, 5);
			Assert.Null(Drawn("Exit to menu"));

			Engine.PressKey(KeyCode.Escape);
			Engine.Run(0.2f);
			Click("Exit to menu");
			RunUntil(() => iGUICode_Menu.Instance != null && GameManager.Instance.GameState == EClientGameState.Menu, 20);
		}

		[Fact]
		public void WinningShowsTheVictoryScreenWhoseRetryPlaysTheMissionAgain()
		{
			// The player's objectives are met; the server checks them at the next trigger signal.
			foreach (PlayerObjective objective in ServerManager.Instance.Game.Players.Single(p => !p.IsComputerPlayer).Objectives)
			{
				objective.HasBeenTriggered = true;
			}
			OrderManager.Instance.SendEventTriggerSignal("check");
			RunUntil(() => Drawn("Mission accomplished") != null, 10);
			Assert.Equal(EClientGameState.GameWon, GameManager.Instance.GameState);
			RunUntil(() => GameManager.Instance.IsPaused, 5);
			Assert.NotNull(Drawn("First contact"));
			// A single mission has no next one.
			Assert.Null(Drawn("Next"));

			Click("Retry");
			Play();
			Assert.False(GameManager.Instance.HasPlayerWonGame);
		}

		[Fact]
		public void ABattleReportIsAddedToTheGameLog()
		{
			Unit frigate = UnitManager.Instance.PlayerUnits.First();
			GameManager.Instance.HandleBattleDamageReport(HitOn(frigate, false));
			Engine.Run(0.2f);
			iGUISmartPrefab_BattleReportItem item = iGUICode_Game.Instance.infoBattleReportsScrollView.allItems
				.Select(i => i.GetComponent<iGUISmartPrefab_BattleReportItem>()).Single(r => r != null);
			Assert.Equal("3%", item.eventLbl.label.text);
			Assert.Equal(frigate.Name, item.defenderImg.label.tooltip);
			Assert.True(item.destroyedIconContainer == null && item.damagedComponentsContainer.enabled);
		}

		[Fact]
		public void ADestroyingBattleReportRemovesTheTargetsObjectAndCountsTheLoss()
		{
			Unit frigate = UnitManager.Instance.PlayerUnits.First();
			GameManager.Instance.HandleBattleDamageReport(HitOn(frigate, true));
			Engine.Run(0.2f);
			Assert.True(frigate == null);
			Assert.DoesNotContain(frigate, UnitManager.Instance.PlayerUnits);
			Assert.Equal(1, GameManager.Instance.GameStats.NumberOfSurfaceShipsLost);
		}
	}
}
