/*
 * Runs the game screen's lifecycle, keyboard shortcuts and unit selection. Awake keeps a single
 * Instance. Start builds the dialogs, caches cameras, registers cursors and subscribes to the
 * manager events that OnDestroy later unsubscribes. UnitManager selection events flow through
 * OnUnitSelected, addUnit and removeUnit, which share the units list, and then into
 * setSelectedUnit or setSelectedGroup, which swap the current selection properties and refresh the
 * panels. OnOrderTypeChanged decides which panel, button highlight, cursor and jamming area match
 * the active order; Update recomputes the mouse-over flag and handles shortcuts each frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iGUI;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

using GC = RALRENOR.NavalWar.NWComms.GameConstants;

public partial class iGUICode_Game : MonoBehaviour
{
	private int singleUnitsIndex = -1;
	/// <summary>
	/// Units currently held as selected. addUnit and removeUnit keep each entry subscribed to
	/// OnUpdated exactly while it is in this list, and never add an entry twice.
	/// </summary>
	private List<BaseUnit> units = new List<BaseUnit>();
	
	/// <summary>
	/// Set in Awake by the first component to wake; any later copy destroys itself.
	/// </summary>
	public static iGUICode_Game Instance
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Recomputed every frame in Update from the active view and the iGUI element under the
	/// pointer.
	/// </summary>
	public bool IsMouseOverSatelliteMap
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Assigning the same value does nothing. Moving away from a player unit clears that unit's
	/// SelectedWeaponClassId, so a weapon choice does not survive reselection. IsPlayerUnit is
	/// taken to mean the object is a Unit, and the cast result is used directly.
	/// </summary>
	private BaseUnit CurrentSelectedUnit
	{
		get
		{			
			return _CurrentSelectedUnit;
		}
		set
		{
			if (_CurrentSelectedUnit != value)
			{
				if (_CurrentSelectedUnit != null && _CurrentSelectedUnit.IsPlayerUnit)
				{
					Unit unit = _CurrentSelectedUnit as Unit;
					unit.SelectedWeaponClassId = string.Empty;
				}
				
				_CurrentSelectedUnit = value;
			}
		}
	}
	
	/// <summary>
	/// Mirrors CurrentSelectedUnit for groups: leaving a player group clears its
	/// SelectedWeaponClassId, and IsPlayerGroup is taken to mean the object is a Group.
	/// </summary>
	private BaseGroup CurrentSelectedGroup
	{
		get
		{
			return _CurrentSelectedGroup;
		}
		set
		{
			if (_CurrentSelectedGroup != value)
			{
				if (_CurrentSelectedGroup != null && _CurrentSelectedGroup.IsPlayerGroup)
				{
					Group group = _CurrentSelectedGroup as Group;
					group.SelectedWeaponClassId = string.Empty;
				}
				
				_CurrentSelectedGroup = value;
			}
		}
	}
        
    void Awake()
    {	
		// DestroyImmediate removes only this component, not its GameObject, and the return skips
		// creating the collections for the duplicate.
		if (Instance == null)
		{
	        Instance = this;			
		}
		else if (Instance != this)
		{
            DestroyImmediate(this);
            return;
        }
        
        // Created in Awake, which Unity runs before Start, where the event subscriptions that fill
        // these collections are made.
        selectedFormationPanelUnits = new HashSet<Unit>();
        selectedFormationPanelGroups = new List<Group>();
        _NewBattleReports = new List<Message>();
    }
    
    void Update()
    {
		// In CoolView the flag follows satelliteMapMouseHandler alone. In SatelliteMap some
		// elements count on their own, but centerPanel, eventTicker and the flight deck scroll
		// view count only if the handler also reports the mouse over it; children of eventTicker
		// count without that check. In any other view the flag is false.
		IsMouseOverSatelliteMap =
			(	activeView == GameView.CoolView &&
				satelliteMapMouseHandler.isMouseOver) ||
			(	activeView == GameView.SatelliteMap &&
				(	chatContainer.isMouseOver ||
					iGUIRoot.mouseOverElement == satelliteMapMouseHandler ||
					iGUIRoot.mouseOverElement == unitMessagesLstBx ||
					(	iGUIRoot.mouseOverElement == centerPanel &&
						satelliteMapMouseHandler.isMouseOver) ||
					iGUIRoot.mouseOverElement == objectivesTicker ||
					(	iGUIRoot.mouseOverElement == eventTicker &&
						satelliteMapMouseHandler.isMouseOver) ||
					(	iGUIRoot.mouseOverElement != null &&
						iGUIRoot.mouseOverElement.container == eventTicker) ||
					(	iGUIRoot.mouseOverElement == flightDeckLaunchQueuesScrollView &&
						satelliteMapMouseHandler.isMouseOver)));		
		
		// One press does exactly one thing, in priority order: cancel an active order, else close
		// the open submenu, else toggle the quick menu.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			//Escape key pressed
			if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.None)
			{
				UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
			}
			else if (quickMenuDialog.ActiveSubMenu != null)
			{
				quickMenuDialog.ActiveSubMenu.Close();
			}
			else
			{
				quickMenuDialog.SetEnabled(!quickMenuDialog.Enabled);
			}
		}
		else if (!chatTextField.enabled && !movePlannerBtn.passive &&		//Shortcut for Move Plan
				Input.GetKeyUp(KeyCode.M))
		{
			// Each letter shortcut is ignored while the chat field is enabled, so typing does not
			// fire it, and while its button is passive. Firing the button's Click event gives the
			// same result as clicking it. The else-if chain handles at most one key per frame.
			movePlannerBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled && !battlePlannerBtn.passive &&	//Shortcut for Battle Plan
				Input.GetKeyUp(KeyCode.B))
		{
			battlePlannerBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled && !flightDeckBtn.passive &&	//Shortcut for Flight Deck
				Input.GetKeyUp(KeyCode.F))
		{
			flightDeckBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled && !sensorsBtn.passive &&	//Shortcut for Sensors
				Input.GetKeyUp(KeyCode.S))
		{
			sensorsBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled && !specialOrdersBtn.passive &&	//Shortcut for Special Orders
				Input.GetKeyUp(KeyCode.P))
		{
			specialOrdersBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled && !formationBtn.passive &&	//Shortcut for Formation
				Input.GetKeyUp(KeyCode.G))
		{
			formationBtn.triggerEvent("Click");
		}
		else if (!chatTextField.enabled &&	//Shortcut for Chat Message
				Input.GetKeyUp(KeyCode.T))
		{
			// Once chat is enabled, every letter shortcut above stays blocked until the field is
			// disabled again.
			chatTextField.setEnabled(true);
		}
		
		// Runs every frame after input handling, whichever branch ran.
		addNewBattleReports();
    }

    void Start()
    {
		// The quick menu and the win/lose screen are created as smart objects under gameUIRoot, so
		// they live in the same GUI root this component enables and disables.
		quickMenuDialog = gameUIRoot
				.addSmartObject("QuickMenu")
				.GetComponent<iGUISmartPrefab_QuickMenu>();
			
		winLoseScreen = gameUIRoot
				.addSmartObject("WinLoseScreen")
				.GetComponent<iGUISmartPrefab_WinLoseScreen>();
		
		// Camera references are cached once from CameraManager.
		satelliteCamera = UnitySingleton<CameraManager>.Instance.SateliteCamera;
		coolViewCamera = UnitySingleton<CameraManager>.Instance.CoolCamera;
		effectsCamera = UnitySingleton<CameraManager>.Instance.EffectsCamera;
		terrainAndUnitCamera = UnitySingleton<CameraManager>.Instance.TerrainAndUnitCamera;
		
		//Register mouse cursors.
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.MoveAction,
				mouseCursorMove);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.AttackAction,
				mouseCursorAttack);
				
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.LaunchAction,
				mouseCursorLaunch);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.DropMineAction,
				mouseCursorDropMine);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.DropMinefieldAction,
				mouseCursorDropMinefield);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.DropSonobuoyAction,
				mouseCursorDropSonobuoy);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.JammingAction,
				mouseCursorJamming);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.Identify,
				mouseCursorIdentify);
		
		UnitySingleton<GUIManager>.Instance.RegisterMouseCursor(
				MouseCursorId.Stop,
				mouseCursorStop);
		
		Reset();
		
		// The info panel and the quick menu start hidden. Escape or a unit selection brings them
		// up later.
		infoPanel.setEnabled(false);
		quickMenuDialog.SetEnabled(false);
		
		initFormationPanel();
		initInfoPanel();
		initToolboxPanel();
		
		//Register to events of units
		UnitManager.Instance.OnUnitSelected += OnUnitSelected;
		UnitManager.Instance.OnUnitDeselected += deselectUnit;
		UnitManager.Instance.OnSelectionCleared += clearUnits;
		// Each subscription made here is matched by an unsubscription in OnDestroy; keep the two
		// lists in step.
		UnitManager.Instance.OnUnitAdded += OnUnitAdded;
		UnitManager.Instance.OnUnitRemoved += OnUnitRemoved;
		UnitManager.Instance.OnGroupAdded += OnGroupAdded;
		UnitManager.Instance.OnGroupRemoved += OnGroupRemoved;
		
		// Seeds the remembered satellite cursor before the order-type call below may replace it.
		satelliteMouseCursor = UnitySingleton<GUIManager>.Instance.CurrentMouseCursor;
		
		//Register events for updating time compression status
		UnitySingleton<GameManager>.Instance.OnTimeCompressionChanged += OnTimeCompressionChanged;
		UnitySingleton<GameManager>.Instance.OnPlayerInfoUpdated += OnPlayerInfoUpdated;
		UnitySingleton<GameManager>.Instance.OnGameStateChanged += OnGameStateChanged;
		UnitySingleton<NetworkManager>.Instance.ConnectionStatusChanged += OnConnectionStatusChanged;
		
		//Register events for updating the current order status.
		OnOrderTypeChanged(UnitySingleton<OrderManager>.Instance.CurrentOrder,
				UnitySingleton<OrderManager>.Instance.CurrentOrder);
		
		// OnOrderTypeChanged was just called by hand, with the current order as both old and new.
		// This makes panels and cursor match OrderManager's state before listening for changes.
		UnitySingleton<OrderManager>.Instance.OnOrderTypeChanged += OnOrderTypeChanged;
		UnitySingleton<OrderManager>.Instance.OnUnitOrderSent += OnOrderSent;
		UnitySingleton<MessageManager>.Instance.OnMessage += OnGameMessageReceived;
		
		//Fade out
		_FadePanel = gameUIRoot.addElement<iGUIPanel>(new Rect(.5f, .5f, 1f, 1f));
		// The near-opaque black panel covers the screen until the GameActive state fades and
		// disables it in OnGameStateChanged.
		_FadePanel.backgroundColor = Color.black;
		_FadePanel.setType(iGUIPanelType.StaticSizeOnScreen);
		_FadePanel.setOpacity(.9f);
		
		// While a loading screen exists the game UI and its cameras start disabled; the
		// WaitingToStartGame state turns them back on.
		if (iGUICode_Loading.Instance != null)
		{
			SetEnabled(false);
		}
		
		// The maximize button is made passive when the 3D unit view is turned off in the graphics
		// options.
		maximizeSmallViewBtn.passive = !UnitySingleton<OptionsManager>.Instance.Graphics.Unit3DViewEnabled;
		
		GetLozalizationData();

		// Set only after every step above has run.
		isInitialized = true;
    }
    
    void OnDestroy()
    {
		// Each event source is checked for null before unsubscribing, so teardown still runs when
		// a manager is already gone.
		if (UnitManager.Instance != null)
		{
			UnitManager.Instance.OnUnitSelected -= OnUnitSelected;
			UnitManager.Instance.OnUnitDeselected -= deselectUnit;
			UnitManager.Instance.OnSelectionCleared -= clearUnits;
			UnitManager.Instance.OnUnitAdded -= OnUnitAdded;
			UnitManager.Instance.OnUnitRemoved -= OnUnitRemoved;
			UnitManager.Instance.OnGroupAdded -= OnGroupAdded;
			UnitManager.Instance.OnGroupRemoved -= OnGroupRemoved;
		}
		
		if (UnitySingleton<GameManager>.Instance != null)
		{
			UnitySingleton<GameManager>.Instance.OnTimeCompressionChanged -= OnTimeCompressionChanged;
			UnitySingleton<GameManager>.Instance.OnPlayerInfoUpdated -= OnPlayerInfoUpdated;
			UnitySingleton<GameManager>.Instance.OnGameStateChanged -= OnGameStateChanged;
		}
		
		if (UnitySingleton<OrderManager>.Instance != null)
		{
			UnitySingleton<OrderManager>.Instance.OnOrderTypeChanged -= OnOrderTypeChanged;
			UnitySingleton<OrderManager>.Instance.OnUnitOrderSent -= OnOrderSent;
		}
		
		if (UnitySingleton<MessageManager>.Instance != null)
		{
			UnitySingleton<MessageManager>.Instance.OnMessage -= OnGameMessageReceived;
		}
		
		if (UnitySingleton<NetworkManager>.Instance != null)
		{
			UnitySingleton<NetworkManager>.Instance.ConnectionStatusChanged -= OnConnectionStatusChanged;
		}
    }
    
    private void initFormationPanel()
    {
		// FormationViewManager.Init receives the image element's on-screen size in whole pixels,
		// and its return value becomes the element's image.
		formationGridImg.image = UnitySingleton<FormationViewManager>.Instance.Init(
				(int)formationGridImg.getAbsoluteRect().width,
				(int)formationGridImg.getAbsoluteRect().height);
		
		UnitySingleton<FormationViewManager>.Instance.SetEnabled(formationPanel.enabled);
		
		// Both dropdowns are emptied first, so a repeated call does not duplicate options. Options
		// follow the order Enum.GetNames returns.
		formationPanelRoleDrpDwnLst.removeAll();
		
		foreach (string role in System.Enum.GetNames(typeof(GC.Role)))
		{
			formationPanelRoleDrpDwnLst.addOption(role);
		}
		
		formationPanelTypeDrpDwnLst.removeAll();
		
		foreach (string unitType in System.Enum.GetNames(typeof(GC.UnitType)))
		{
			formationPanelTypeDrpDwnLst.addOption(unitType);
		}
	}
        
    public void gameUIRoot_Init(iGUIRoot caller)
    {
        // Copies this component's enabled state onto the root when the root initialises.
        gameUIRoot.enabled = enabled;
    }
    
    private void setSatelliteMouseCursor(MouseCursor cursor)
    {
		// The cursor is always remembered for the satellite map, but it is applied now only when
		// the pointer is not over GUI.
		satelliteMouseCursor = cursor;
		
		if (!isMouseOverGUI)
		{
			UnitySingleton<GUIManager>.Instance.SetMouseCursor(cursor);
		}
	}
	
	private void clearSatelliteMouseCursor()
	{					
		// Same rule as setSatelliteMouseCursor, using GUIManager's normal cursor.
		satelliteMouseCursor = UnitySingleton<GUIManager>.Instance.MouseCursorNormal;
		
		if (!isMouseOverGUI)
		{
			UnitySingleton<GUIManager>.Instance.SetMouseCursor(satelliteMouseCursor);
		}
	}
	
	/// <summary>
	/// Returns true only for a unit that was not yet in the list. OnUnitSelected uses it as a Where
	/// predicate, so the filter both registers and collects new units. Where is lazy, so this
	/// happens when AddRange enumerates it.
	/// </summary>
	private bool addUnit(BaseUnit unit)
	{
		if (!units.Contains(unit))
		{
			units.Add(unit);
			unit.OnUpdated += OnUnitUpdated;
			return true;
		}
		
		return false;
	}
	
	private void removeUnit(BaseUnit baseUnit)
	{
		// A unit not in the list is ignored. For a player unit, its mission graphics are hidden,
		// and so are its group's unless that group is still selected.
		if (units.Contains(baseUnit))
		{
			baseUnit.OnUpdated -= OnUnitUpdated;
			units.Remove(baseUnit);
			
			if (baseUnit.IsPlayerUnit)
			{
				Unit unit = baseUnit as Unit;
				unit.HideSatMapMissionGraphics();
				
				if (baseUnit.Group != null && !baseUnit.Group.IsSelected)
				{
					unit.Group.HideSatMapMissionGraphics();
				}
			}
		}
	}
	
	public void OnUnitSelected(BaseUnit unit)
	{
		// A null unit is ignored.
		if (unit == null)
		{
			return;
		}
		
		// This local list shadows the field and holds only the units newly added by this call.
		List<BaseUnit> units = new List<BaseUnit>();
		
		if (unit.Group != null)
		{
			// A grouped unit brings its whole group. Example: selecting A in group {A, B, C} while
			// B is already held adds and collects only A and C.
			units.AddRange(unit.Group.Units.Where(addUnit));
			
			if (unit.Group.IsPlayerGroup)
			{
				var playerGroup = unit.Group as Group;
				playerGroup.ShowSatMapMissionGraphics();
			}
		}
		else
		{
			if (addUnit(unit))
			{
				units.Add(unit);
			}
			
			if (unit.IsPlayerUnit)
			{
				var playerUnit = unit as Unit;
				playerUnit.ShowSatMapMissionGraphics();
			}
		}
		
		// The selected-units container is only updated when something new was added, and it is
		// told whether the units came from a group.
		if (units.Count > 0)
		{
			addToSelectedUnitsContainer(units, unit.Group != null);
		}
		
		// A grouped unit whose group is already selected keeps the group selection; otherwise the
		// single unit becomes current.
		if (unit.Group != null && unit.Group.IsSelected)
		{
			setSelectedGroup(unit.Group);
		}
		else
		{
			setSelectedUnit(unit);
		}
	}
	
	private void setSelectedUnit(BaseUnit unit)
	{
		// Reselecting the current unit does nothing. Setting CurrentSelectedGroup to null also
		// clears a player group's weapon choice through its setter.
		if (CurrentSelectedUnit == unit)
		{
			return;
		}
		
		CurrentSelectedUnit = unit;
		CurrentSelectedGroup = null;
		
		if (unit.Group != null)
		{
			unit.Group.IsSelected = false;
			
			// The group loses its selection and its toggle button in selectedGroupsContainer is
			// unticked. The toggle is found by matching userData to the group.
			if (selectedGroupsContainer.items != null && selectedGroupsContainer.items.Length > 0)
			{
				var element = selectedGroupsContainer.items.FirstOrDefault(
						e => e != null && e.userData as BaseGroup == unit.Group);
				
				if (element != null)
				{
					var button = element as iGUIToggleButton;
					
					if (button != null)
					{
						button.value = false;
					}
				}
			}
			
			// Within the group only the chosen unit stays marked IsSelected. The group's mission
			// graphics are swapped for the unit's own.
			foreach (BaseUnit u in unit.Group.Units)
			{
				u.IsSelected = u == unit;
			}
			
			if (unit.Group.IsPlayerGroup)
			{
				var group = unit.Group as Group;
				group.HideSatMapMissionGraphics();
			}
			
			if (unit.IsPlayerUnit)
			{
				var u = unit as Unit;
				u.ShowSatMapMissionGraphics();
			}
		}
		
		// While a Formation order is active the info containers are left as OnOrderTypeChanged set
		// them.
		if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.Formation)
		{
			unitInfoContainer.setEnabled(unit.IsPlayerUnit);
			detectedUnitInfoContainer.setEnabled(unit.IsDetection);
		}
		
		if (unit.IsPlayerUnit)
		{
			setPlayerUnitInfo(unit as Unit);
		}
		else
		{
			// Any unit that is not a player unit is treated as a DetectedUnit.
			setDetectedUnitInfo(unit as DetectedUnit);
		}
		
		setWeatherInfo(unit);
		
		updateUnitPanels();
		setUnitHighlight(unit);
		// For a detected unit the cast yields null.
		setDefaultBattlePlannerOptions(unit as Unit);
		UnitySingleton<CoolViewManager>.Instance.Unit = unit;
	}
	
	private void setSelectedGroup(BaseGroup group)
	{
		// A null group or the group already current is ignored.
		if (CurrentSelectedGroup == group || group == null)
		{
			return;
		}
		
		CurrentSelectedGroup = group;
		CurrentSelectedUnit = null;
		
		group.IsSelected = true;
		
		foreach (BaseUnit unit in group.Units)
		{
			// Only units flagged IsGroupMainUnit are marked selected; the rest of the group is
			// cleared.
			unit.IsSelected = unit.IsGroupMainUnit;
		}
		
		if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.Formation)
		{
			unitInfoContainer.setEnabled(group.IsPlayerGroup);
			detectedUnitInfoContainer.setEnabled(group.IsDetection);
		}
		
		if (group.IsPlayerGroup)
		{
			setPlayerGroupInfo(group as Group);
			var g = group as Group;
			g.ShowSatMapMissionGraphics();
		}
		else
		{
			setDetectedGroupInfo(group as DetectedGroup);
		}
		
		setGroupUnitsHighlight(group, true);
		// Weather, battle planner defaults and the cool view all follow the group's main unit.
		setWeatherInfo(group.MainUnit);
		updateUnitPanels();
		setDefaultBattlePlannerOptions(group.MainUnit as Unit);
		UnitySingleton<CoolViewManager>.Instance.Unit = group.MainUnit;
	}
	
	private void updateUnitPanels()
	{
		// Only the first enabled panel in this fixed order is refreshed. The action buttons are
		// refreshed every time.
		if (movementPanel.enabled)
		{
			updateMovePlanner();
		}
		else if (battlePanel.enabled)
		{
			updateBattlePlanner();
		}
		else if (flightDeckContainer.enabled)
		{
			updateFlightDeckFilter();
			updateFlightDeck();
		}
		else if (sensorsPanel.enabled)
		{
			updateSensorsPanel();
		}
		else if (unitGroupContainer.enabled)
		{
			updateSelectedGroupPanel();
		}
		else if (specialOrdersPanel.enabled)
		{
			updateSpecialOrdersPanel();
		}
		
		updateActionButtons();
	}
	
	public void deselectUnit(BaseUnit unit)
	{
		// Info and weather are cleared only if the removed unit is the current one;
		// CurrentSelectedUnit itself is not reset here.
		if (unit == CurrentSelectedUnit)
		{
			clearUnitInfo();
			clearWeatherInfo();
		}
		
		removeUnit(unit);
	}
	
	private void clearUnits()
	{
		// Always removes index 0, because removeUnit shrinks the list; the loop ends when it is
		// empty.
		while (units.Count > 0)
		{
			removeUnit(units[0]);
		}
		
		CurrentSelectedUnit = null;
		CurrentSelectedGroup = null;
		
		clearUnitInfo();
		clearSelectedGroupPanel();
		clearWeatherInfo();
		
		clearSelectedUnitsContainer();
		
		updateActionButtons();
		
		// After clearing, the panels return to their default layout: weapons tab, selected units
		// and unit info shown, detected info and group container hidden.
		setUnitEquipmentPanel(UnitEquipmentPanel.Weapons);
		selectedUnitsPanel.setEnabled(true);
		unitInfoContainer.setEnabled(true);
		detectedUnitInfoContainer.setEnabled(false);
		unitGroupContainer.setEnabled(false);
	}
	
	private void OnTimeCompressionChanged(int compression)
	{
		// A compression of -1 leaves the speed control unchanged.
		if (compression != -1)
		{
			gameSpeed.setSelectedTimeCompression(compression);
		}
	}
	
	private void OnPlayerInfoUpdated(PlayerInfo info)
	{
		refreshSettingsValues(info);
	}
	
	private void OnGameStateChanged(EClientGameState newGameState)
	{
		switch (newGameState)
		{
			case EClientGameState.GameWon :
				winLoseScreen.ShowVictoryScreen();
				break;
				
			case EClientGameState.GameLost :
				winLoseScreen.ShowDefeatScreen();
				break;
			
			// Turns the UI back on and starts the mission briefing coroutine.
			case EClientGameState.WaitingToStartGame :
				SetEnabled(true);
				StartCoroutine(_ShowMissionBriefingBox());
				break;
				
			case EClientGameState.GameActive :
				if (_FadePanel != null)
				{
					_FadePanel.fadeTo(0f, 1f);
					_FadePanel.setEnabled(false, 1f);
				}
				
				break;
				
			// Any state not listed disables the game UI.
			default :
				SetEnabled(false);
				break;
		}
	}
	
	public void SetEnabled(bool enabled)
	{
		// Enabling also switches the GUI root and cameras. The terrain/unit and effects cameras
		// turn on only if the 3D unit view option is on.
		base.enabled = enabled;
		
		if (gameUIRoot != null)
		{
			gameUIRoot.enabled = enabled;
		}
		
		var cameraManager = UnitySingleton<CameraManager>.Instance;
		
		if (cameraManager != null)
		{
			cameraManager.CoolCamera.gameObject.SetActiveRecursively(enabled);
			cameraManager.TerrainAndUnitCamera.gameObject.SetActiveRecursively(
					enabled && UnitySingleton<OptionsManager>.Instance.Graphics.Unit3DViewEnabled);
			cameraManager.EffectsCamera.gameObject.SetActiveRecursively(
					enabled && UnitySingleton<OptionsManager>.Instance.Graphics.Unit3DViewEnabled);
			cameraManager.FormationCamera.gameObject.SetActiveRecursively(enabled);
			cameraManager.SateliteCamera.gameObject.SetActiveRecursively(enabled);
		}
		
		if (enabled)
		{
			// Makes gameUIRoot the active iGUI root when enabled.
			iGUIRoot.instance = gameUIRoot;
		}
	}
	
	private void OnOrderTypeChanged(OrderManager.OrderType oldOrderType,
		OrderManager.OrderType newOrderType)
	{
		// Each panel and button highlight is tied to exactly one order type. During Formation the
		// selected-units panel and unit info give way to the unit group container.
		selectedUnitsPanel.setEnabled(newOrderType != OrderManager.OrderType.Formation);
		// Unit info shows when nothing is selected or the current unit is a player unit; detected
		// info only for a current detected unit.
		unitInfoContainer.setEnabled(newOrderType != OrderManager.OrderType.Formation &&
				(CurrentSelectedUnit == null || CurrentSelectedUnit.IsPlayerUnit));
		detectedUnitInfoContainer.setEnabled(newOrderType != OrderManager.OrderType.Formation &&
				CurrentSelectedUnit != null && CurrentSelectedUnit.IsDetection);
		unitGroupContainer.setEnabled(newOrderType == OrderManager.OrderType.Formation);
		
		movementPanel.setEnabled(newOrderType == OrderManager.OrderType.Move);
		movePlannerContainer.setEnabled(newOrderType == OrderManager.OrderType.Move);
		movePlannerBtn.setHighlighted(newOrderType == OrderManager.OrderType.Move);
		
		battlePanel.setEnabled(newOrderType == OrderManager.OrderType.Attack);
		battlePlannerContainer.setEnabled(newOrderType == OrderManager.OrderType.Attack);
		battlePlannerBtn.setHighlighted(newOrderType == OrderManager.OrderType.Attack);
		
		flightDeckContainer.setEnabled(newOrderType == OrderManager.OrderType.Launch);
		flightDeckBtn.setHighlighted(newOrderType == OrderManager.OrderType.Launch);
		
		sensorsPanel.setEnabled(newOrderType == OrderManager.OrderType.Sensors);
		sensorsBtn.setHighlighted(newOrderType == OrderManager.OrderType.Sensors);
		
		specialOrdersBtn.setHighlighted(newOrderType == OrderManager.OrderType.SpecialOrders);
		specialOrdersPanel.setEnabled(newOrderType == OrderManager.OrderType.SpecialOrders);
		
		formationPanel.setEnabled(newOrderType == OrderManager.OrderType.Formation);
		formationBtn.setHighlighted(newOrderType == OrderManager.OrderType.Formation);
		
		switch (newOrderType)
		{
			case OrderManager.OrderType.Move :
				setSatelliteMouseCursor(mouseCursorMove);
				break;
			case OrderManager.OrderType.Attack :
				setSatelliteMouseCursor(mouseCursorAttack);
				break;
			case OrderManager.OrderType.Launch :
				setSatelliteMouseCursor(mouseCursorLaunch);
				break;
			case OrderManager.OrderType.Sensors :
				clearSatelliteMouseCursor();
				break;
			case OrderManager.OrderType.SpecialOrders :
				switch (UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder)
				{
					case GC.SpecialOrders.DropMine :
						// The first checkbox in the mine-drop group chooses a single mine;
						// unchecked means a minefield.
						if (specialOrdersMineDropAllCheckboxGrp.values[0])	//Single mine
						{
							setSatelliteMouseCursor(mouseCursorDropMine);
						}
						else											//Minefield
						{
							setSatelliteMouseCursor(mouseCursorDropMinefield);
						}
						
						break;
						
					case GC.SpecialOrders.DropSonobuoy :
						setSatelliteMouseCursor(mouseCursorDropSonobuoy);
						break;
						
					case GC.SpecialOrders.JamRadar :
					case GC.SpecialOrders.JamCommunications :
					case GC.SpecialOrders.DatalinkJamming :
						setSatelliteMouseCursor(mouseCursorJamming);
						
						// A jamming area is created only when none exists and the current unit is
						// a player unit carrying a special weapon for this order. Its radius is
						// that weapon's EffectRangeM, centred on the unit's position.
						if (JammingAreaVector == null &&
								CurrentSelectedUnit != null
								&& CurrentSelectedUnit.IsPlayerUnit)
						{
							var unit = CurrentSelectedUnit as Unit;
							
							Weapon weapon =
									unit.GetSpecialWeapon(
										UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder);
									
							if (weapon != null)
							{
								JammingAreaVector = JammingAreaGfx.Create(
									unit.Position,
									(float)weapon.Class.EffectRangeM,
									true);
							}
						}
						
						break;
						
					default :
						clearSatelliteMouseCursor();
						break;
				}
				
				break;
			case OrderManager.OrderType.Formation :
				clearSatelliteMouseCursor();
				break;
			case OrderManager.OrderType.None :
				clearSatelliteMouseCursor();
				break;
		}
		
		// The jamming area is destroyed when the order is no longer SpecialOrders, or the special
		// order is DropMine or DropSonobuoy. Other special orders keep it.
		if (JammingAreaVector != null)
		{
			if (newOrderType != OrderManager.OrderType.SpecialOrders ||
					UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder ==
						GC.SpecialOrders.DropMine ||
					UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder ==
						GC.SpecialOrders.DropSonobuoy)
			{
				Destroy(JammingAreaVector.gameObject);
				JammingAreaVector = null;
			}
		}
		
		// The action bar is visible for every order type except None.
		actionBarPanel.setEnabled(newOrderType != OrderManager.OrderType.None);
	}
}
