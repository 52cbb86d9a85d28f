using System;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUISmartPrefab_WinLoseScreen : MonoBehaviour {
	/// <summary>
	/// The root panel.
	/// </summary>
	[HideInInspector]
	public iGUIPanel rootPanel;

	/// <summary>
	/// The background img.
	/// </summary>
	[HideInInspector]
	public iGUIImage backgroundImg;

	/// <summary>
	/// The header lbl.
	/// </summary>
	[HideInInspector]
	public iGUILabel headerLbl;

	/// <summary>
	/// The Next button.
	/// </summary>
	[HideInInspector]
	public iGUIButton nextBtn;

	/// <summary>
	/// The Retry button.
	/// </summary>
	[HideInInspector]
	public iGUIButton retryBtn;

	/// <summary>
	/// The Exit button.
	/// </summary>
	[HideInInspector]
	public iGUIButton exitBtn;

	/// <summary>
	/// The Mission label.
	/// </summary>
	[HideInInspector]
	public iGUILabel missionLbl;

	/// <summary>
	/// The Mission value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel missionValueLbl;

	/// <summary>
	/// The Time label.
	/// </summary>
	[HideInInspector]
	public iGUILabel timeLbl;

	/// <summary>
	/// The Time value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel timeValueLbl;

	/// <summary>
	/// The Game Time label.
	/// </summary>
	[HideInInspector]
	public iGUILabel gameTimeLbl;

	/// <summary>
	/// The Game Time value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel gameTimeValueLbl;

	/// <summary>
	/// The Units Lost header label.
	/// </summary>
	[HideInInspector]
	public iGUILabel unitsLostHeaderLbl;

	/// <summary>
	/// The Units Destroyed header label.
	/// </summary>
	[HideInInspector]
	public iGUILabel unitsDestroyedHeaderLbl;

	/// <summary>
	/// The # Aircraft Lost label.
	/// </summary>
	[HideInInspector]
	public iGUILabel aircraftLostLbl;

	/// <summary>
	/// The # Aircraft Lost value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel aircraftLostValueLbl;

	/// <summary>
	/// The # Surface Ships Lost label.
	/// </summary>
	[HideInInspector]
	public iGUILabel surfaceShipsLostLbl;

	/// <summary>
	/// The # Surface Ships Lost value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel surfaceShipsLostValueLbl;

	/// <summary>
	/// The # Submarines Lost label.
	/// </summary>
	[HideInInspector]
	public iGUILabel submarinesLostLbl;

	/// <summary>
	/// The # Submarines Lost value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel submarinesLostValueLbl;

	/// <summary>
	/// The # Land Installations Lost label.
	/// </summary>
	[HideInInspector]
	public iGUILabel landInstallationsLostLbl;

	/// <summary>
	/// The # Land Installations Lost value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel landInstallationsLostValueLbl;

	/// <summary>
	/// The # Aircraft Destroyed label.
	/// </summary>
	[HideInInspector]
	public iGUILabel aircraftDestroyedLbl;

	/// <summary>
	/// The # Aircraft Destroyed value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel aircraftDestroyedValueLbl;

	/// <summary>
	/// The # Surface Ships Destroyed label.
	/// </summary>
	[HideInInspector]
	public iGUILabel surfaceShipsDestroyedLbl;

	/// <summary>
	/// The # Surface Ships Destroyed value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel surfaceShipsDestroyedValueLbl;

	/// <summary>
	/// The # Submarines Destroyed label.
	/// </summary>
	[HideInInspector]
	public iGUILabel submarinesDestroyedLbl;

	/// <summary>
	/// The # Submarines Destroyed value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel submarinesDestroyedValueLbl;

	/// <summary>
	/// The # Land Installations Destroyed label.
	/// </summary>
	[HideInInspector]
	public iGUILabel landInstallationsDestroyedLbl;

	/// <summary>
	/// The # Land Installations Destroyed value label.
	/// </summary>
	[HideInInspector]
	public iGUILabel landInstallationsDestroyedValueLbl;

	/// <summary>
	/// Indicates whether the localization of the fonts has already been checked.
	/// </summary>
	private bool _langChecked = false;


	/// <summary>
	/// Raises the root panel init event.
	/// </summary>
	/// <param name="caller">The panel that caused the event.</param>
	public void rootPanel_Init(iGUIPanel caller) {
		caller.setEnabled(false);
		this.GetLocalizedData();
	}

	/// <summary>
	/// Raises the root panel enable event.
	/// </summary>
	/// <param name="caller">The panel that caused the event.</param>
	public void rootPanel_Enable(iGUIPanel caller) {
		this.TooltipFix();
		GameManager.Instance.PauseGame();
	}

	/// <summary>
	/// Raises the next button click event.
	/// </summary>
	/// <param name="caller">The button that caused the event.</param>
	public void nextBtn_Click(iGUIButton caller) {
		GameManager.Instance.ContinueGame();
	}

	/// <summary>
	/// Raises the retry button click event.
	/// </summary>
	/// <param name="caller">The button that caused the event.</param>
	public void retryBtn_Click(iGUIButton caller) {
		GameManager.Instance.RetryGame();
	}

	/// <summary>
	/// Raises the exit button click event.
	/// </summary>
	/// <param name="caller">The button that caused the event.</param>
	public void exitBtn_Click(iGUIButton caller) {
		GameManager.ExitToMenu();
	}

	/// <summary>
	/// Displays the additional Victory Screen UI.
	/// </summary>
	public void ShowVictoryScreen() {
		this.FetchGameStats();

		backgroundImg.image = GUIManager.Instance.VictoryScreenBackground;
		headerLbl.label.text = Language.Get("GAME_MISSION_WON");
		headerLbl.style.fontStyle = FontStyle.Bold;
		nextBtn.setEnabled((object)GameManager.Instance.CurrentCampaign != null);
		retryBtn.setEnabled(!GameManager.Instance.IsMultiplayer);

		rootPanel.setEnabled(true, 3f);
	}

	/// <summary>
	/// Displays the additional Defeat Screen UI.
	/// </summary>
	public void ShowDefeatScreen() {
		this.FetchGameStats();

		backgroundImg.image = GUIManager.Instance.DefeatScreenBackground;
		headerLbl.label.text = Language.Get("GAME_MISSION_LOST");
		headerLbl.style.fontStyle = FontStyle.Normal;
		nextBtn.setEnabled(false);
		retryBtn.setEnabled(!GameManager.Instance.IsMultiplayer);

		rootPanel.setEnabled(true, 3f);
	}

	private void OnGUI() {
		if(!_langChecked) {
			if(Language.CurrentLanguage() == LanguageCode.RU) {
				exitBtn.style.font = GUI.skin.font;
				nextBtn.style.font = GUI.skin.font;
				retryBtn.style.font = GUI.skin.font;
			}

			_langChecked = true;
		}
	}

	/// <summary>
	/// Sets the UI texts to their localized values.
	/// </summary>
	private void GetLocalizedData() {
		this.nextBtn.label.text = Language.Get("GAME_MISSION_NEXT");
		this.retryBtn.label.text = Language.Get("GAME_MISSION_RETRY");
		this.exitBtn.label.text = Language.Get("GAME_MISSION_EXIT");
		this.missionLbl.label.text = Language.Get("GAME_MISSION_MISSION").ToUpper();
		this.timeLbl.label.text = Language.Get("GAME_MISSION_TIME").ToUpper();
		this.gameTimeLbl.label.text = Language.Get("GAME_MISSION_GAME_TIME").ToUpper();
		this.unitsDestroyedHeaderLbl.label.text = Language.Get("GAME_MISSION_UNITS_DESTROYED").ToUpper();
		this.unitsLostHeaderLbl.label.text = Language.Get("GAME_MISSION_UNITS_LOST").ToUpper();
		this.aircraftDestroyedLbl.label.text = Language.Get("GAME_MISSION_UNITS_AIRCRAFT");
		this.aircraftLostLbl.label.text = Language.Get("GAME_MISSION_UNITS_AIRCRAFT");
		this.surfaceShipsDestroyedLbl.label.text = Language.Get("GAME_MISSION_UNITS_SURFACE_SHIPS");
		this.surfaceShipsLostLbl.label.text = Language.Get("GAME_MISSION_UNITS_SURFACE_SHIPS");
		this.submarinesDestroyedLbl.label.text = Language.Get("GAME_MISSION_UNITS_SUBMARINES");
		this.submarinesLostLbl.label.text = Language.Get("GAME_MISSION_UNITS_SUBMARINES");
		this.landInstallationsDestroyedLbl.label.text = Language.Get("GAME_MISSION_UNITS_LAND_INSTALLATIONS");
		this.landInstallationsLostLbl.label.text = Language.Get("GAME_MISSION_UNITS_LAND_INSTALLATIONS");
	}

	/// <summary>
	/// Gets the current game statistics and applies them to the labels.
	/// </summary>
	private void FetchGameStats() {
		GameScenario scenario = GameManager.Instance.CurrentScenario;
		GameStats gameStats = GameManager.Instance.GameStats;

		this.missionValueLbl.label.text = scenario.GameName.GetLocalized();
		this.timeValueLbl.label.text = gameStats.RealTimePlayed.ToShortString();
		this.gameTimeValueLbl.label.text = gameStats.GameTimePlayed.ToShortString();
		this.aircraftDestroyedValueLbl.label.text = gameStats.NumberOfAircraftDestroyed.ToString();
		this.surfaceShipsDestroyedValueLbl.label.text = gameStats.NumberOfSurfaceShipsDestroyed.ToString();
		this.submarinesDestroyedValueLbl.label.text = gameStats.NumberOfSubmarinesDestroyed.ToString();
		this.landInstallationsDestroyedValueLbl.label.text = gameStats.NumberOfLandInstallationsDestroyed.ToString();
		this.aircraftLostValueLbl.label.text = gameStats.NumberOfAircraftLost.ToString();
		this.surfaceShipsLostValueLbl.label.text = gameStats.NumberOfSurfaceShipsLost.ToString();
		this.submarinesLostValueLbl.label.text = gameStats.NumberOfSubmarinesLost.ToString();
		this.landInstallationsLostValueLbl.label.text = gameStats.NumberOfLandInstallationsLost.ToString();
	}

	/// <summary>
	/// Temporary fix to disable and hide tooltips
	/// </summary>
	private void TooltipFix() {
		foreach(iGUIElement elem in rootPanel.container.items) {
			if(elem != this.rootPanel) {
				elem.enabled = false;
			}
		}
	}
}
