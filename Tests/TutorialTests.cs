// The tutorial as a new player plays it from the menu: the server sends its steps one after another
// as the player does what each asks, and sinking the target ship ends it in the victory screen.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.PlayHelpers;

namespace Tests
{
	[Collection("NWData")]
	public class TutorialTests : IDisposable, IClassFixture<MenuJobsEnd>
	{
		public void Dispose()
		{
			Leave();
		}

		private static bool Highlighted(string variableName)
		{
			return UnityEngine.Object.FindObjectsOfType(typeof(iGUIHighlightElement)).Cast<iGUIHighlightElement>()
				.Any(h => h.highlightElement != null && h.highlightElement.variableName == variableName);
		}

		[Fact]
		public void TheTutorialsStepsFollowThePlayersActionsToVictory()
		{
			ToMenu();
			Click("SINGLE PLAYER");
			Click("Tutorial");
			Click("Tutorial: first shots");
			Click("Start game");
			WaitForBriefing();
			Click("OK");

			// Select the frigate from the highlighted Units list. Each step's box pauses the game, and
			// its OK resumes it only once the server has confirmed the pause.
			RunUntil(() => Drawn(Language.Get("TUTORIAL_STEP_SELECT")) != null && Highlighted("infoBtnUnits") && GameManager.Instance.IsPaused, 10);
			Click("OK");
			Click("Units");
			Click("Frigate Echo");
			RunUntil(() => Drawn(Language.Get("TUTORIAL_STEP_MOVE")) != null && GameManager.Instance.IsPaused, 10);
			Assert.False(Highlighted("infoBtnUnits"));
			// The map centres on the frigate.
			Unit frigate = UnitManager.Instance.PlayerUnits.Single();
			Engine.Run(1.2f);
			Vector3 camera = CameraManager.Instance.SateliteCamera.transform.position;
			Assert.InRange(Vector2.Distance(new Vector2(camera.x, camera.z), new Vector2(frigate.SatMapPosition.x, frigate.SatMapPosition.z)), 0, 0.01f);
			Click("OK");

			// A speed for the frigate is not the move to the marker the step asks for.
			SatMapMarker marker = (SatMapMarker)UnityEngine.Object.FindObjectOfType(typeof(SatMapMarker));
			Assert.NotNull(marker);
			Engine.PressKey(KeyCode.M);
			// The move panel slides in.
			Engine.Run(1f);
			ClickAt(iGUICode_Game.Instance.moveSpeedPanel.items[3].rect);
			RunUntil(() => frigate.Info.UserDefinedSpeed == RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType.Cruise, 5);
			Engine.PressKey(KeyCode.Escape);
			Engine.Run(2);
			Assert.Null(Drawn(Language.Get("TUTORIAL_STEP_ATTACK")));
			Assert.NotNull(marker);

			HoverOn(OnScreen(marker.transform.position), false);
			Press(1);
			RunUntil(() => Drawn(Language.Get("TUTORIAL_STEP_ATTACK")) != null && GameManager.Instance.IsPaused, 10);
			Assert.True(marker == null);
			Assert.Contains(frigate, UnitManager.Instance.SelectedUnits);
			Click("OK");

			// Attack the target ship until it sinks.
			RunUntil(() => UnitManager.Instance.DetectedUnits.Count > 0, 15);
			iGUICode_Game.Instance.gameSpeed.setSelectedTimeCompression(60);
			RunUntil(() =>
			{
				if (UnitManager.Instance.DetectedUnits.Count > 0)
				{
					// The target's icon overlaps the frigate's: the click goes to its far side.
					Vector2 target = OnScreen(UnitManager.Instance.DetectedUnits.First().SatMapPosition);
					HoverOn(target + (target - OnScreen(frigate.SatMapPosition)).normalized * 12, true);
					Press(1);
					Engine.Run(5);
				}
				return Drawn(Language.Get("GAME_MISSION_WON")) != null;
			}, 90);
		}
	}
}
