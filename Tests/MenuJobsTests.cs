// The menu side of the game as a player uses it: the client's scenes and windows registered as the
// start registers them, frames run through the engine stand-in, clicks and keys on what is drawn.
// Every test starts from the main menu, reached the way the game gets there (the first start, or
// "exit to menu"), and leaves no connection or game server behind. The in-process game server
// listens on 127.0.0.1:2055, hence the collection shared with the server's tests.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static Tests.PlayHelpers;
using ServerManager = RALRENOR.NavalWar.NWData.GameManager;

namespace Tests
{
	/// <summary>After the last test the game ends as a player ends it, leaving nothing running.</summary>
	public class MenuJobsEnd : IDisposable
	{
		public void Dispose()
		{
			Engine.Shutdown();
		}
	}

	[Collection("NWData")]
	public class MenuJobsTests : IDisposable, IClassFixture<MenuJobsEnd>
	{
		public MenuJobsTests()
		{
			PlayHelpers.ToMenu();
		}

		public void Dispose()
		{
			PlayHelpers.Leave();
		}

		#region Helpers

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

		// No campaign to continue in the demo.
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
		public void AWindowOpenedForTheFirstTimeKeepsTheDifficultyItsShowSelects()
		{
			Open("SINGLE PLAYER", "New campaign");
			Assert.Equal(1, Window<iGUISmartPrefab_NewCampaignWindow>().skillLevelChkBxGrp.selectedIndex);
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

		/// <summary>Creates a game of the multiplayer scenario: its Steam lobby opens, with the local player alone.</summary>
		private static iGUISmartPrefab_GameLobbyWindow CreateLobby()
		{
			Open("MULTIPLAYER", "Create game");
			Click("Kola gap");
			Click("Create game");
			RunUntil(() => iGUISmartPrefab_GameLobbyWindow.Instance.IsShowing && Drawn("Random") != null, 5);
			return iGUISmartPrefab_GameLobbyWindow.Instance;
		}

		/// <summary>The newest public lobby.</summary>
		private static CSteamID Lobby
		{
			get
			{
				SteamMono.SteamMatchmaking().RequestLobbyList();
				CSteamID lobby = SteamMono.SteamMatchmaking().GetLobbyByIndex(0);
				for (int i = 1; SteamMono.SteamMatchmaking().GetLobbyByIndex(i).IsValid(); i++)
				{
					lobby = SteamMono.SteamMatchmaking().GetLobbyByIndex(i);
				}
				return lobby;
			}
		}

		[Fact]
		public void CreatingAGameOpensASteamLobbyThatClosingLeaves()
		{
			CreateLobby();
			CSteamID lobby = Lobby;
			string me = SteamMono.SteamFriends().GetPersonaName();
			Assert.NotNull(Drawn(me));
			Assert.NotNull(Drawn(string.Format(Language.Get("PLAYER_JOINED_LOBBY"), me)));
			Assert.Equal("betapvp3", SteamMono.SteamMatchmaking().GetLobbyData(lobby, "levelid"));
			// One player cannot start the game.
			Assert.Null(Drawn(Language.Get("GAMELOBBY_START_GAME")));

			Click("X");
			Assert.True(Window<iGUISmartPrefab_CreateGameWindow>().IsShowing);
			Assert.Equal(0, SteamMono.SteamMatchmaking().GetNumLobbyMembers(lobby));
		}

		[Fact]
		public void InTheLobbyThePlayerPicksASideAndChats()
		{
			iGUISmartPrefab_GameLobbyWindow lobby = CreateLobby();
			Click("Random");
			Click("Russia");
			// The lobby's owner (the player) confirms the side to every member.
			string me = SteamAPI.Instance.GetLocalPlayerId().ToString();
			RunUntil(() => SteamMono.SteamMatchmaking().GetLobbyData(Lobby, "AL_" + me) == "RUSSIA", 5);
			Assert.NotNull(Drawn("Russia"));
			Assert.Null(Drawn("Random"));

			ClickAt(lobby.chatTxtField.rect);
			Engine.TypeText("hello");
			Engine.PressKey(KeyCode.Return);
			// A chat entry may come with the terminating zero byte it was sent with.
			string line = SteamMono.SteamFriends().GetPersonaName() + ": hello";
			RunUntil(() => Engine.DrawnControls.Any(c => c.text != null && c.text.TrimEnd('\0') == line), 5);
		}

		[Fact]
		public void ConnectingByAddressJoinsAServerOrSaysItFailed()
		{
			Open("MULTIPLAYER", "Join game");
			Click("Connect to address");
			Engine.TypeText("127.0.0.1");
			Click("Connect");
			Assert.NotNull(Drawn("Failed to connect to host"));
			Click(Language.Get("UI_GENERIC_OK"));

			// A game hosted here takes the connection, and its lobby opens.
			NWBackend.Start(2);
			Click("Connect to address");
			Click("Connect");
			Assert.True(NetworkManager.Instance.IsConnected);
			Assert.True(iGUISmartPrefab_GameLobbyWindow.Instance.IsShowing);
			Assert.False(Window<iGUISmartPrefab_JoinGameWindow>().IsShowing);
		}

		// The failed connection stays no client of the next game's own server.
		[Fact]
		public void AFailedConnectionLeavesTheNextServerStartedRunning()
		{
			Assert.False(NetworkManager.Instance.Connect("127.0.0.1", 2055));
			NetworkManager.Instance.StartServer(false);
			Assert.True(NetworkManager.Instance.IsServerRunning && NetworkManager.Instance.IsConnected);
		}

		[Fact]
		public void AudioOptionsTakeEffectAtOnceAndCancelRestoresTheSavedOnes()
		{
			Open("OPTIONS", "Audio");
			iGUISmartPrefab_OptionsWindow options = Window<iGUISmartPrefab_OptionsWindow>();
			float saved = AudioListener.volume;
			Rect slider = Engine.DrawnControls.First(c => c.kind == "HorizontalSlider").rect;
			Engine.MoveMouse(slider.x + slider.width / 4, slider.center.y);
			Engine.PressMouse(0);
			Engine.ReleaseMouse(0);
			Engine.Run(0.2f);
			Assert.NotEqual(saved, AudioListener.volume);
			Assert.Equal(options.tabAudioMasterVolumeSlider.value, AudioListener.volume);

			Click(Language.Get("UI_GENERIC_CANCEL"));
			Assert.Equal(saved, AudioListener.volume);
		}

		[Fact]
		public void GraphicsOptionsAreAppliedAndKeptWithOk()
		{
			Open("OPTIONS", "Graphics");
			iGUISmartPrefab_OptionsWindow options = Window<iGUISmartPrefab_OptionsWindow>();
			// Low, or very low when low is set already (the list shows the first three qualities).
			GraphicsOptions.Quality choice = OptionsManager.Instance.Graphics.TextureQuality == GraphicsOptions.Quality.Low ? GraphicsOptions.Quality.VeryLow : GraphicsOptions.Quality.Low;
			ClickAt(options.tabGraphicsGfxTextureDrpDwnLst.rect);
			Click(choice == GraphicsOptions.Quality.Low ? "Low" : "Very low");
			Click(Language.Get("UI_GENERIC_OK"));
			Engine.Run(0.2f);

			Assert.Equal(choice, OptionsManager.Instance.Graphics.TextureQuality);
			Assert.Equal(choice.ToString(), PreviewLabs.PlayerPrefs.GetString("Graphics/TextureQuality"));
			Click("Graphics");
			iGUIDropDownList texture = Window<iGUISmartPrefab_OptionsWindow>().tabGraphicsGfxTextureDrpDwnLst;
			Assert.Equal((int)choice, texture.selectedIndex);
		}

		// After the campaign's last mission its closing newspaper shows, then the credits.
		[Fact]
		public void TheCampaignsEndNewsShowsBeforeTheCredits()
		{
			iGUICode_News.News = GameManager.Instance.GetCampaign("aw_nato").EndNews;
			Application.LoadLevel("News");
			RunUntil(() => Drawn("Northern waters secure") != null, 5);

			Engine.PressKey(KeyCode.Space);
			RunUntil(() => GameManager.Instance.GameState == EClientGameState.Credits, 5);
		}

		[Fact]
		public void TheCreditsScrollAndAnyKeyReturnsToTheMenu()
		{
			Click("CREDITS");
			RunUntil(() => GameManager.Instance.GameState == EClientGameState.Credits, 5);
			iGUIScrollView credits = Window<iGUICode_Credits>().creditsScrollView;
			Engine.Run(3);
			Assert.True(credits.scrollPosition.y > 0);

			Engine.PressKey(KeyCode.Space);
			RunUntil(() => iGUICode_Menu.Instance != null && GameManager.Instance.GameState == EClientGameState.Menu, 5);
		}

		[Fact]
		public void TheStartShowsTheSplashThenTheMenuAndQuittingTheDemoEndsOnItsLastPage()
		{
			ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet");
			start.ArgumentList.Add("exec");
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
			start.WorkingDirectory = Root;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			using (Process host = Process.Start(start))
			{
				// The input stays open: only the game's own quit ends the host.
				host.StandardInput.Write("wait 1.5\nlook\nwait 0.5\nkey Space\nwait 1\nlook\nclick QUIT\nwait 1\nlook\nclick Web site\nclick Quit\n");
				host.StandardInput.Flush();
				System.Threading.Tasks.Task<string> output = host.StandardOutput.ReadToEndAsync();
				Assert.True(host.WaitForExit(60000));
				string[] looks = output.Result.Split(new[] { "Box [0,0 1280x800] \"\" image:GUI/Splash" }, StringSplitOptions.None);
				Assert.Equal(2, looks.Length);
				Assert.Contains("\"SINGLE PLAYER\"", looks[1]);
				Assert.Contains("\"Demo\"", looks[1]);
				Assert.Contains("\"Buy the full game\"", looks[1]);
				Assert.DoesNotContain("\"Main menu\"", looks[1]);
				Assert.Contains("OpenURL: http://www.game.example", looks[1]);
			}
		}
	}
}
