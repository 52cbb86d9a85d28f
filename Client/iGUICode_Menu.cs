/*
 * Runs the main menu. Start tags each main toggle button with its page, hides the submenus, fills
 * in localized labels, and enables Continue Campaign and multiplayer depending on the local user
 * and the Steam logon. The toggle handlers show one submenu container at a time and remember the
 * pressed toggle in the container's userData. Each submenu button opens a smart-prefab window on
 * menuRoot and subscribes OnWindowShow and OnWindowHide, which keep at most one window active and
 * dim and lock the menu while one is open. When the splash is in the scene, the root stays
 * disabled until the splash calls Init.
 */
using UnityEngine;
using System;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

// Put me on the root container to do custom logic
public class iGUICode_Menu : MonoBehaviour {

    #region [FIELDS]

    /// <summary>
    /// Start casts each main button's index to this enum, so the container's item order must match:
    /// index 0 Singleplayer, 1 Multiplayer, 2 Options, 3 Credits.
    /// </summary>
    private enum MenuPage { Singleplayer, Multiplayer, Options, Credits };

	[HideInInspector]
	public iGUIButton contentDLCBtn;
	[HideInInspector]
	public iGUIButton contentBattleSetsBtn;
	[HideInInspector]
	public iGUIButton encUnitsBtn;
	[HideInInspector]
	public iGUIButton encWeaponsBtn;
	[HideInInspector]
	public iGUIButton encSensorsBtn;
	[HideInInspector]
	public iGUIButton encOtherBtn;
	[HideInInspector]
	public iGUIContainer mainButtonsContainer;
	[HideInInspector]
	public iGUIContainer subMenuContainer;
	[HideInInspector]
	public iGUIContainer subMenuSingleplayerContainer;
	[HideInInspector]
	public iGUIContainer subMenuMultiplayerContainer;
	[HideInInspector]
	public iGUIContainer subMenuEncyclopediaContainer;
	[HideInInspector]
	public iGUIContainer subMenuContentContainer;
	[HideInInspector]
	public iGUIContainer subMenuOptionsContainer;
	[HideInInspector]
	public iGUIButton spContinueCampaignBtn;
	[HideInInspector]
	public iGUIButton spNewCampaignBtn;
	[HideInInspector]
	public iGUIButton spSingleMissionBtn;
	[HideInInspector]
	public iGUIButton spLoadGameBtn;
	[HideInInspector]
	public iGUIButton spTutorialBtn;
	[HideInInspector]
	public iGUIButton mpCreateGameBtn;
	[HideInInspector]
	public iGUIButton mpJoinGameBtn;
	[HideInInspector]
	public iGUIButton quitButton;
	[HideInInspector]
	public iGUIButton optInputBtn;
	[HideInInspector]
	public iGUIButton optAudioBtn;
	[HideInInspector]
	public iGUIButton optGraphicsBtn;
	[HideInInspector]
	public iGUIButton optGameBtn;
	[HideInInspector]
	public iGUILabel versionLbl;
    [HideInInspector]
	public iGUIRoot menuRoot;

	/// <summary>
	/// Each window is created on its first click and kept, so later clicks reuse the same instance
	/// and its callbacks are subscribed only once.
	/// </summary>
	private iGUISmartPrefab_SingleMissionWindow singleMissionWindow;
	private iGUISmartPrefab_NewCampaignWindow newCampaignWindow;
	private iGUISmartPrefab_ContinueCampaignWindow continueCampaignWindow;
	private iGUISmartPrefab_CreateGameWindow createGameWindow;
	private iGUISmartPrefab_GameLobbyWindow gameLobbyWindow;
	private iGUISmartPrefab_JoinGameWindow joinGameWindow;
	private iGUISmartPrefab_TutorialWindow tutorialWindow;

	/// <summary>
	/// Set by OnWindowShow and cleared by OnWindowHide only when the hidden window is this one.
	/// </summary>
	private MenuWindowBase _ActiveWindow;
    
    #endregion

	#region [SINGLETON]

	public static iGUICode_Menu Instance { get; private set; }

	/// <summary>
	/// False from Awake until the end of Start.
	/// </summary>
	public bool IsInitialized { get; private set; }

	/// <summary>
	/// A second instance destroys its own object and returns, so only the first one stays
	/// registered.
	/// </summary>
	private void Awake() {
		// First we check if there are any other instances conflicting
		if(Instance == null) {
			Instance = this;
		}else{
			Destroy(gameObject);
			return;
		}

        IsInitialized = false;
	}

	#endregion

    #region [METHODS UNITY]

    private void Start()
    {
		mainButtonsContainer.passive = false;
		subMenuContainer.passive = false;

        for (int i = 0; i < mainButtonsContainer.itemCount; i++)
        {
            var item = mainButtonsContainer.items[i];
            // The enum is boxed into userData; GetLocalizationData and mainButton_ValueChange
            // unbox it with (MenuPage)(int), which works because the enum's underlying type is
            // int.
            item.userData = (MenuPage)i;
        }

        for (int i = 0; i < subMenuContainer.itemCount; i++)
        {
            var item = subMenuContainer.items[i];
            // All submenus start hidden; mainButton_ValueChange enables them one at a time.
            item.enabled = false;
        }

		// Disable the root if we are running the standalone build (iGUI_Start is in scene)
		bool isStandalone = (iGUICode_Start.Instance != null);
		// With the splash present, the root stays disabled until iGUICode_Start.Close calls Init.
		menuRoot.enabled = !isStandalone;

		if (!isStandalone)
		{
			// When the menu is launched without the splash, the game state is set here, because
			// Init will not run.
			GameManager.Instance.GameState = EClientGameState.Menu;
		}

        // Zero releases any control that IMGUI is still holding as hot.
        GUIUtility.hotControl = 0;
        MenuUISoundManager.AddSound(menuRoot);

		// Unlike the other windows, the lobby window is created and initialized up front and
		// subscribed right away.
		gameLobbyWindow = menuRoot.addSmartObject("GameLobbyWindow").GetComponent<iGUISmartPrefab_GameLobbyWindow>();
		gameLobbyWindow.rootWindow.triggerInit();
		gameLobbyWindow.OnShowCallback += OnWindowShow;
		gameLobbyWindow.OnHideCallback += OnWindowHide;

        User u = GameManager.Instance.GetLocalUser();
        // Continue is enabled only for a local user with at least one played scenario; a null user
        // leaves it disabled.
        spContinueCampaignBtn.setEnabled(u != null && u.UserPlayedScenarios.Count > 0);

		// Offline mode applies only when a SteamAPI instance exists and the user is not logged on;
		// without SteamAPI, multiplayer stays available.
		if (SteamAPI.Instance != null && SteamMono.SteamUser().BLoggedOn() == false) {
			Debug.LogWarning("Running game in offline mode - multiplayer disabled");
			// Index 1 is the Multiplayer toggle, following the MenuPage order; being passive
			// blocks its clicks while the tooltip still shows.
			iGUIElement multiplayerButton = mainButtonsContainer.items[1];
			multiplayerButton.label.tooltip = Language.Get("MULITPLAYER_OFFLINE_BUTTON_TIP");
			multiplayerButton.passive = true;
		}

        // DEMO
        if(GameManager.IsDemo)
        {
            // The demo build overrides the earlier enable, so Continue Campaign stays off whatever
            // the user's history.
            spContinueCampaignBtn.setEnabled(false);
			versionLbl.label.text = "Demo";
        }

		// Must come after the userData loop, because it reads each button's page from userData.
		GetLocalizationData();

		// Loading done
		IsInitialized = true;
    }

	/// <summary>
	/// Main buttons are labelled by the page stored in userData and uppercased; the submenu labels
	/// keep the case returned by Language.Get.
	/// </summary>
	private void GetLocalizationData()
	{
		for(int i = 0; i < mainButtonsContainer.itemCount; i++)
		{
			iGUIElement element = mainButtonsContainer.items[i];
			MenuPage page = (MenuPage)(int)element.userData;

			string elementKey = string.Empty;

			switch(page)
			{
				case MenuPage.Singleplayer: elementKey = "MAIN_SINGLEPLAYER"; break;
				case MenuPage.Multiplayer: elementKey = "MAIN_MULTIPLAYER"; break;
				case MenuPage.Options: elementKey = "MAIN_OPTIONS"; break;
				case MenuPage.Credits: elementKey = "MAIN_CREDITS"; break;
				// Any index past Credits falls through to here; for example, a fifth item at index
				// 4 gets the quit label.
				default: elementKey = "MAIN_QUIT"; break;
			}

			element.label.text = Language.Get(elementKey).ToUpper();
		}

		spContinueCampaignBtn.label.text = Language.Get("MAIN_SINGLEPLAYER_CONTINUE_CAMPAIGN");
		spLoadGameBtn.label.text = Language.Get("MAIN_SINGLEPLAYER_LOAD_GAME");
		spNewCampaignBtn.label.text = Language.Get("MAIN_SINGLEPLAYER_NEW_CAMPAIGN");
		spSingleMissionBtn.label.text = Language.Get("MAIN_SINGLEPLAYER_SINGLE_MISSION");
		spTutorialBtn.label.text = Language.Get("MAIN_SINGLEPLAYER_TUTORIAL");

		mpCreateGameBtn.label.text = Language.Get("MAIN_MULTIPLAYER_CREATE_GAME");
		mpJoinGameBtn.label.text = Language.Get("MAIN_MULTIPLAYER_JOIN_GAME");

		encUnitsBtn.label.text = Language.Get("MAIN_ENCYCLOPEDIA_UNITS");
		encWeaponsBtn.label.text = Language.Get("MAIN_ENCYCLOPEDIA_WEAPONS");
		encSensorsBtn.label.text = Language.Get("MAIN_ENCYCLOPEDIA_SENSORS");
		encOtherBtn.label.text = Language.Get("MAIN_ENCYCLOPEDIA_OTHER");

		contentDLCBtn.label.text = Language.Get("MAIN_CONTENT_DLC");
		contentBattleSetsBtn.label.text = Language.Get("MAIN_CONTENT_BATTLE_SETS");

		optGraphicsBtn.label.text = Language.Get("MAIN_OPTIONS_GRAPHICS");
		optAudioBtn.label.text = Language.Get("MAIN_OPTIONS_AUDIO");
		optGameBtn.label.text = Language.Get("MAIN_OPTIONS_GAME");
		optInputBtn.label.text = Language.Get("MAIN_OPTIONS_INPUT");
	}

	/// <summary>
	/// Only the registered instance clears Instance, so a destroyed duplicate does not unset the
	/// live menu.
	/// </summary>
	private void OnDestroy() {
		if (Instance == this) {
			Instance = null;
		}
	}

	/// <summary>
	/// Called by the splash when it closes: it shows the root, sets the menu game state, and starts
	/// Steam if it is present.
	/// </summary>
	public void Init()
	{
		menuRoot.enabled = true;
		GameManager.Instance.GameState = EClientGameState.Menu;

		if (SteamAPI.Instance != null)
		{
			SteamAPI.Instance.Init();
		}
	}
    
    #endregion

    #region [METHODS CUSTOM]

	/// <summary>
	/// The previous window is hidden before the new one is recorded; the dimming comes last, so the
	/// menu ends up locked at 0.25 opacity whatever that Hide triggers.
	/// </summary>
	private void OnWindowShow(MenuWindowBase window) {
		if (_ActiveWindow != null) {
			_ActiveWindow.Hide();
		}

		_ActiveWindow = window;

		mainButtonsContainer.passive = true;
		mainButtonsContainer.opacity = 0.25f;

		subMenuContainer.passive = true;
		subMenuContainer.opacity = 0.25f;
	}

	private void OnWindowHide(MenuWindowBase window) {
		// The comparison keeps a hide from a window that was already replaced from clearing the
		// newer active window.
		if(_ActiveWindow == window) {
			_ActiveWindow = null;
		}	

		mainButtonsContainer.passive = false;
		mainButtonsContainer.opacity = 1f;

		subMenuContainer.passive = false;
		subMenuContainer.opacity = 1f;
	}

	/// <summary>
	/// Every main toggle starts switched off.
	/// </summary>
	public void mainButton_Init(iGUIToggleButton caller) {
		caller.value = false;
	}
	
	/// <summary>
	/// Makes the toggles act like a radio group. For example, with Singleplayer on and Options
	/// pressed, the stored Singleplayer toggle is switched off, the Options submenu is enabled, and
	/// Options becomes the stored toggle. userData is cleared before setValue so that, if setValue
	/// raises this handler again, the nested call finds no stored toggle and only hides the old
	/// submenu.
	/// </summary>
	public void mainButton_ValueChange(iGUIToggleButton caller) {

		if(mainButtonsContainer.userData != null) {
			iGUIToggleButton userData = (iGUIToggleButton)mainButtonsContainer.userData;
			mainButtonsContainer.userData = null;
			userData.setValue(false);
		}

		// Credits has no submenu, so its toggle is only recorded.
		switch((MenuPage)(int)caller.userData) {
			case MenuPage.Singleplayer : 
				subMenuSingleplayerContainer.setEnabled(caller.value);
				break;
			case MenuPage.Multiplayer : 
				subMenuMultiplayerContainer.setEnabled(caller.value);
				break;
			case MenuPage.Options : 
				subMenuOptionsContainer.setEnabled(caller.value);
				break;
		}

		// Only a toggle that was switched on is stored; switching the current one off leaves
		// userData null.
		if(caller.value == true) {
			mainButtonsContainer.userData = caller;
		}

	}

	public void quitButton_Click(iGUIButton caller) {
		GameManager.ExitToDesktop();
	}

	public void creditsButton_Click(iGUIButton caller) {
        // LoadLevel replaces the whole scene with Credits rather than adding to it.
        Application.LoadLevel("Credits");
	}


    public void spNewCampaignBtn_Click(iGUIButton caller) {
	    if(newCampaignWindow == null) {
		    newCampaignWindow = menuRoot.addSmartObject("NewCampaignWindow").GetComponent<iGUISmartPrefab_NewCampaignWindow>();
		    newCampaignWindow.OnShowCallback += OnWindowShow;
		    newCampaignWindow.OnHideCallback += OnWindowHide;
	    }

	    newCampaignWindow.Show();
    }

	public void spContinueCampaignBtn_Click(iGUIButton caller) {
	    if(continueCampaignWindow == null) {
		    continueCampaignWindow = menuRoot.addSmartObject("ContinueCampaignWindow").GetComponent<iGUISmartPrefab_ContinueCampaignWindow>();
		    continueCampaignWindow.OnShowCallback += OnWindowShow;
		    continueCampaignWindow.OnHideCallback += OnWindowHide;
	    }

	    continueCampaignWindow.Show();
    }

	public void spSingleMissionBtn_Click(iGUIButton caller) {
	    if(singleMissionWindow == null) {
		    singleMissionWindow = menuRoot.addSmartObject("SingleMissionWindow").GetComponent<iGUISmartPrefab_SingleMissionWindow>();
		    singleMissionWindow.OnShowCallback += OnWindowShow;
		    singleMissionWindow.OnHideCallback += OnWindowHide;
	    }

	    singleMissionWindow.Show();
    }

	public void spTutorialBtn_Click(iGUIButton caller) {
		if (tutorialWindow == null) {
			tutorialWindow = menuRoot.addSmartObject("TutorialWindow").GetComponent<iGUISmartPrefab_TutorialWindow>();
			tutorialWindow.OnShowCallback += OnWindowShow;
			tutorialWindow.OnHideCallback += OnWindowHide;
		}

		tutorialWindow.Show();
	}

    /// <summary>
    /// Takes an iGUIElement instead of an iGUIButton, unlike the other click handlers.
    /// </summary>
    public void mpCreateGameBtn_Click(iGUIElement caller)
    {
		if (createGameWindow == null)
		{
			createGameWindow = menuRoot.addSmartObject ("CreateGameWindow").GetComponent<iGUISmartPrefab_CreateGameWindow> ();
			createGameWindow.OnShowCallback += OnWindowShow;
			createGameWindow.OnHideCallback += OnWindowHide;
		}
		
		createGameWindow.Show ();
    }

	public void mpJoinGameBtn_Click(iGUIButton caller)
    {
		if (joinGameWindow == null) {
			joinGameWindow = menuRoot.addSmartObject("JoinGameWindow").GetComponent<iGUISmartPrefab_JoinGameWindow>();
			joinGameWindow.OnShowCallback += OnWindowShow;
			joinGameWindow.OnHideCallback += OnWindowHide;
		}
		
		joinGameWindow.Show ();
    }

	/// <summary>
	/// Each click adds a new OptionsWindow instance rather than reusing a cached one; the tab is
	/// set before Show so the window opens on Audio.
	/// </summary>
	public void optAudioBtn_Click(iGUIButton caller) {
		iGUISmartPrefab_OptionsWindow optionsWindow = menuRoot.addSmartObject("OptionsWindow").GetComponent<iGUISmartPrefab_OptionsWindow>();
		optionsWindow.SetTab(iGUISmartPrefab_OptionsWindow.OptionTab.Audio);
		optionsWindow.OnShowCallback += OnWindowShow;
		optionsWindow.OnHideCallback += OnWindowHide;
		optionsWindow.Show();
	}

	/// <summary>
	/// Same as the audio handler, but the window opens on the Graphics tab.
	/// </summary>
	public void optGraphicsBtn_Click(iGUIButton caller) {
		iGUISmartPrefab_OptionsWindow optionsWindow = menuRoot.addSmartObject("OptionsWindow").GetComponent<iGUISmartPrefab_OptionsWindow>();
		optionsWindow.SetTab(iGUISmartPrefab_OptionsWindow.OptionTab.Graphics);
		optionsWindow.OnShowCallback += OnWindowShow;
		optionsWindow.OnHideCallback += OnWindowHide;
		optionsWindow.Show();
	}

	#endregion
}
