// Tests of the client's own classes (001) as the program joins them: the texts of the user
// interface, the start through Steam, and messages reaching the game's panels.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using UnityEngine;
using Xunit;

// The engine stand-in and the Steam stand-in keep one state per process, so no two tests may run
// at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class ClientTests
	{
		static string ClientSourceFolder()
		{
			DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(folder.FullName, "Client")))
			{
				folder = folder.Parent;
			}
			return Path.Combine(folder.FullName, "Client");
		}

		[Fact]
		public void EveryTextTheClientAsksForIsInTheTableAndOtherLanguagesFallBackToEnglish()
		{
			var keys = Directory.GetFiles(ClientSourceFolder(), "*.cs")
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), "Language\\.Get *\\( *\"([A-Z0-9_]+[A-Z0-9])\" *\\)").Select(m => m.Groups[1].Value))
				.Concat(Enum.GetNames(typeof(FireLevel)).Select(n => "E_FireLevel_" + n))
				.Concat(Enum.GetNames(typeof(HeightDepthPoints)).Select(n => "E_HeightDepthPoints_" + n))
				.Concat(Enum.GetNames(typeof(UnitSpeedType)).Select(n => "E_UnitSpeedType_" + n))
				.Concat(Enum.GetNames(typeof(Role)).Select(n => "E_Role_" + n))
				.Concat(Enum.GetNames(typeof(MissionType)).Select(n => "MISSION_TYPE_" + n.ToUpper()))
				.Concat(Enum.GetNames(typeof(WeaponOrders)).Select(n => "WEAPON_ORDERS_" + n.ToUpper()))
				.Distinct().ToList();
			Assert.True(keys.Count > 350);
			Assert.DoesNotContain(keys, k => !Language.HasKey(k));

			var briefing = new LocalizedText();
			briefing.Texts.Add(new LocalizedTextEntry { Language = "en", Text = "Escort the convoy" });
			briefing.Texts.Add(new LocalizedTextEntry { Language = "de", Text = "Konvoi begleiten" });
			try
			{
				Language.SwitchLanguage("DE");
				Assert.Equal(LanguageCode.DE, Language.CurrentLanguage());
				Assert.Equal("Quit", Language.Get("MAIN_QUIT"));
				Assert.Equal("Konvoi begleiten", briefing.GetLocalized());
				Assert.Equal("NO_SUCH_KEY", Language.Get("NO_SUCH_KEY"));
			}
			finally
			{
				Language.SwitchLanguage("EN");
			}
			Assert.Equal("Escort the convoy", briefing.GetLocalized());
		}

		[Fact]
		public void StartingThroughSteamMakesTheGameTheDemoInEnglish()
		{
			Language.SwitchLanguage("FR");
			GameObject steam = new GameObject("SteamAPI");
			try
			{
				SteamAPI api = steam.AddComponent<SteamAPI>();
				Assert.True(api.enabled);
				Assert.True(GameManager.IsDemo);
				Assert.Equal(LanguageCode.EN, Language.CurrentLanguage());
				Assert.Equal("en", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(steam);
				Language.SwitchLanguage("EN");
			}
		}

		[Fact]
		public void BattleReportsBecomeGameEventsSeenFromTheAttackedSideAndEmptyMessagesAreDropped()
		{
			MessageManager manager = new GameObject("MessageManager").AddComponent<MessageManager>();
			try
			{
				int messages = 0;
				Message gameEvent = null;
				manager.OnMessage += m => messages++;
				manager.OnGameEventMessage += m => gameEvent = m;

				manager.CreateBattleReportMessage(new BattleDamageReport
				{
					PlayerInflictingDamageId = "enemy", TargetPlatformId = "u1", TargetPlatformUnitName = "Astute",
					IsTargetHit = true, DamagePercent = 40, AttackerPriority = Priority.Low, AttackeePriority = Priority.High
				});
				Assert.Equal(1, messages);
				Assert.Equal(MessageType.UnitDamaged, gameEvent.Type);
				Assert.Equal(Priority.High, gameEvent.Priority);
				Assert.Equal("Astute: 40% damage", gameEvent.Header);
				Assert.Equal("u1", gameEvent.From);

				gameEvent = null;
				manager.CreateBattleReportMessage(new BattleDamageReport { PlayerInflictingDamageId = "enemy", TargetPlatformUnitName = "Astute" });
				Assert.Equal(2, messages);
				Assert.Null(gameEvent);

				manager.CreateGeneralMessage(string.Empty);
				Assert.Equal(2, messages);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(manager.gameObject);
			}
		}
	}
}
