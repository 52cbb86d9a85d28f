// The menu side of the game as a player uses it: the client's scenes and windows registered as the
// start registers them, frames run through the engine stand-in, clicks and keys on what is drawn.
// Every test starts from the main menu, reached the way the game gets there (the first start, or
// "exit to menu"), and leaves no connection or game server behind. The in-process game server
// listens on 127.0.0.1:2055, hence the collection shared with the server's tests.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using iGUI;
using UnityEngine;
using Xunit;
using ServerManager = RALRENOR.NavalWar.NWData.GameManager;

namespace Tests
{
	[Collection("NWData")]
	public class MenuJobsTests : IDisposable
	{
		public MenuJobsTests()
		{
			// The game runs from the project's root, where its data is.
			Environment.CurrentDirectory = Root;
			SceneRegistry.RegisterAll();
			if (UnitySingleton<GameManager>.Instance == null)
			{
				Application.LoadLevel("Start");
				RunUntil(() => iGUICode_Menu.Instance != null && iGUICode_Menu.Instance.IsInitialized, 20);
				// Any key closes the splash once the menu is there.
				Engine.PressKey(KeyCode.Space);
			}
			else
			{
				GameManager.ExitToMenu();
				RunUntil(() => iGUICode_Loading.Instance != null, 5);
			}
			RunUntil(() => iGUICode_Loading.Instance == null && iGUICode_Menu.Instance != null && iGUICode_Menu.Instance.menuRoot.enabled, 20);
			Assert.Equal(EClientGameState.Menu, GameManager.Instance.GameState);
		}

		public void Dispose()
		{
			if (NetworkManager.Instance != null)
			{
				NetworkManager.Instance.Disconnect();
			}
			NWBackend.Stop();
		}

		#region Helpers

		private static string Root
		{
			get
			{
				string root = AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "Game.sln")))
				{
					root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
				}
				return root;
			}
		}

		/// <summary>Runs frames until the condition holds, in real time (the game server runs on its own thread).</summary>
		private static void RunUntil(Func<bool> condition, float seconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
				Engine.Frame();
				Thread.Sleep(2);
			}
		}

		/// <summary>The last control drawn with the text that takes clicks, or null.</summary>
		private static DrawnControl Drawn(string text)
		{
			return Engine.DrawnControls.LastOrDefault(c => c.text == text && c.enabled);
		}

		private static void Click(string text)
		{
			DrawnControl control = Drawn(text);
			Assert.True(control != null, "not drawn: " + text);
			ClickAt(control.rect);
		}

		private static void ClickAt(Rect rect)
		{
			Engine.MoveMouse(rect.center.x, rect.center.y);
			Engine.PressMouse(0);
			Engine.ReleaseMouse(0);
			Engine.Run(0.2f);
		}

		private static T Window<T>() where T : Component
		{
			return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}

		/// <summary>Opens a window of the menu: its section, then its button.</summary>
		private static void Open(string section, string button)
		{
			Click(section);
			Click(button);
			Engine.Run(0.2f);
		}

		private static RALRENOR.NavalWar.NWData.GamePlay.Game ServerGame
		{
			get { return ServerManager.Instance.Game; }
		}

		#endregion

		[Fact]
		public void TheMenuShowsOneSectionAndOneWindowAtATime()
		{
			Click("SINGLE PLAYER");
			Assert.NotNull(Drawn("Single mission"));
			// The demo offers no campaign to continue.
			Assert.Null(Engine.DrawnControls.FirstOrDefault(c => c.text == "Continue campaign"));

			Click("MULTIPLAYER");
			Assert.Null(Drawn("Single mission"));
			Click("Create game");
			Assert.True(Window<iGUISmartPrefab_CreateGameWindow>().IsShowing);
			// While a window shows, the menu takes no clicks.
			Assert.Null(Drawn("Join game"));

			Click("X");
			Assert.False(Window<iGUISmartPrefab_CreateGameWindow>().IsShowing);
			Click("Join game");
			Assert.True(Window<iGUISmartPrefab_JoinGameWindow>().IsShowing);
		}

		[Fact]
		public void ASingleMissionStartsTheServerWithTheChosenScenarioSideAndSkill()
		{
			Open("SINGLE PLAYER", "Single mission");
			Click("Kola gap");
			Click("Russia");
			Click("Hard");
			Click("Start game");
			RunUntil(() => iGUICode_Loading.Instance != null, 5);

			Assert.Equal(EClientGameState.GameLoading, GameManager.Instance.GameState);
			Assert.True(NetworkManager.Instance.IsServerRunning && NetworkManager.Instance.IsConnected);
			RunUntil(() => ServerGame != null && ServerGame.CurrentScenario != null && ServerGame.Players.Any(p => !p.IsComputerPlayer), 10);
			Assert.Equal("betapvp3", ServerGame.CurrentScenario.Id);
			Assert.Equal(3, ServerGame.SkillLevel);
			Assert.Equal("RUSSIA", ServerGame.Players.Single(p => !p.IsComputerPlayer).ScenarioPlayerId.ToUpper());
		}

		/// <summary>Starts the campaign from its window and waits for its dialog to load.</summary>
		private static void StartCampaign()
		{
			Open("SINGLE PLAYER", "New campaign");
			Click("Northern Watch");
			Click("Normal");
			Click("Start game");
			RunUntil(() => UnitySingleton<iGUICode_Dialog>.Instance != null && UnitySingleton<iGUICode_Dialog>.Instance.guiRoot != null, 5);
		}

		[Fact]
		public void ANewCampaignStartsItsFirstMissionWithItsNewsAndDialogBehindTheLoadingScreen()
		{
			StartCampaign();

			Assert.Equal("aw_nato", GameManager.Instance.CurrentCampaign.Id);
			Assert.Equal("c01s01", GameManager.Instance.CurrentScenarioId);
			Assert.Equal("Russian warship off Norway", UnitySingleton<iGUICode_News>.Instance.headerLbl.label.text);
			Assert.Equal("Admiral Hale", UnitySingleton<iGUICode_Dialog>.Instance.dialogCharacterItem1.characterNameLbl.label.text);
			// Both wait hidden behind the loading screen.
			Assert.Null(Drawn("Russian warship off Norway"));
			RunUntil(() => ServerGame != null && ServerGame.CampaignId == "aw_nato" && ServerGame.CurrentScenario != null, 10);
			Assert.Equal("c01s01", ServerGame.CurrentScenario.Id);
		}

		[Fact]
		public void TheTutorialStartsTheTutorialScenario()
		{
			Open("SINGLE PLAYER", "Tutorial");
			Click("Tutorial: first shots");
			Click("Start game");
			RunUntil(() => iGUICode_Loading.Instance != null, 5);
			RunUntil(() => ServerGame != null && ServerGame.CurrentScenario != null, 10);
			Assert.Equal("tutorialtest", ServerGame.CurrentScenario.Id);
		}

		[Fact]
		public void TheNewspaperThenTheDialogLeadToTheMissionStart()
		{
			StartCampaign();
			// The loading screen goes as it does once the mission's scene is in (the game scene's
			// own part): the newspaper shows.
			UnityEngine.Object.Destroy(iGUICode_Loading.Instance.rootGUI.gameObject);
			Engine.Run(0.2f);
			Assert.Equal(EClientGameState.ReadingNewspaper, GameManager.Instance.GameState);
			Assert.NotNull(Drawn("Russian warship off Norway"));

			// Any key folds the newspaper away and the dialog begins, typed line by line.
			Engine.PressKey(KeyCode.Space);
			RunUntil(() => GameManager.Instance.GameState == EClientGameState.Dialog, 5);
			Engine.Run(0.5f);
			Assert.NotNull(Drawn("Admiral Hale"));
			Assert.Null(Drawn("Russian warship off Norway"));
			RunUntil(() => Drawn("Captain, a Russian frigate is operating near our coast.") != null, 10);

			// Keys skip the typing; after the last line a key ends the dialog and the mission waits to start.
			for (int i = 0; i < 10 && Drawn("[ PRESS ANY KEY ]") == null; i++)
			{
				Engine.PressKey(KeyCode.Space);
				Engine.Run(0.5f);
			}
			Assert.NotNull(Drawn("Task group, make way."));
			Assert.Equal(EClientGameState.Dialog, GameManager.Instance.GameState);
			Engine.PressKey(KeyCode.Space);
			RunUntil(() => GameManager.Instance.GameState == EClientGameState.WaitingToStartGame, 5);
		}
	}
}
