/*
 * Turns player commands from the client UI into order messages that are sent to the server through
 * NetworkManager, and tracks which order mode the player is currently composing. Each public order
 * method first checks its inputs. It then often redirects a group command to the group's main unit
 * and builds a message with OrderFactory. After sending, it usually shows a feedback message,
 * draws a map indicator and raises OnUnitOrderSent or OnGameControlRequestSent so listeners learn
 * what was issued. The CurrentOrder and CurrentSpecialOrder properties hold the UI mode; Start
 * hooks UnitManager's selection events so that the mode falls back to None when the selection no
 * longer supports it, and OnDestroyDone unhooks them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using iGUI;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms;
using GameOrderType = RALRENOR.NavalWar.NWComms.GameConstants.OrderType;

/// <summary>
/// AddComponentMenu lists this component under Manager/Order Manager in the Unity editor's
/// component menu.
/// </summary>
[AddComponentMenu("Manager/Order Manager")]
public class OrderManager : UnitySingleton<OrderManager>
{
	#region Delegates
	/// <summary>
	/// Receives the previous and new order mode. The CurrentSpecialOrder setter raises it with both
	/// arguments equal, so handlers must not assume the two differ.
	/// </summary>
	public delegate void OrderTypeHandler (OrderType oldOrderType, OrderType newOrderType);
	public delegate void UnitOrderTypeHandler (UnitOrderType orderType, BaseUnit unit);
	/// <summary>
	/// Signature of OnUnitOrderSent: the order as sent and the unit passed as its issuer. For group
	/// commands this is usually the group's main unit, but ReturnToBase and SetHomeBase pass the
	/// unit they were given.
	/// </summary>
	public delegate void UnitOrderHandler (UnitOrder order, BaseUnit unit);
	/// <summary>
	/// Signature of OnGameControlRequestSent, raised for requests that are not unit orders, such as
	/// weapon-order, time-compression and friend-or-foe settings.
	/// </summary>
	public delegate void GameControlRequestHandler(GameControlRequest request);
	#endregion

	#region Enums
	/// <summary>
	/// Client-side order mode chosen in the UI. It is a separate enum from GameOrderType, the
	/// comms-level order type that most SupportsOrder checks in this class use.
	/// </summary>
	public enum OrderType
	{
		/// <summary>
		/// Neutral mode; every selection handler falls back to it when the current mode can't be
		/// kept.
		/// </summary>
		None,
		Move,
		Attack,
		Launch,
		/// <summary>
		/// The only mode in which _CurrentSpecialOrder survives; switching CurrentOrder to any
		/// other mode resets the special order.
		/// </summary>
		SpecialOrders,
		Sensors,
		Formation
	}
	#endregion

	#region Members
	/// <summary>
	/// Assigned only inside the CurrentOrder setter, so every change goes through the
	/// AllowedToChangeOrder gate and raises OnOrderTypeChanged.
	/// </summary>
	private OrderType _CurrentOrder;
	/// <summary>
	/// Reset to default(SpecialOrders) whenever CurrentOrder moves to a mode other than
	/// SpecialOrders.
	/// </summary>
	private SpecialOrders _CurrentSpecialOrder;

	/// <summary>
	/// While false, both order setters ignore every write, including the resets from the selection
	/// handlers, so the mode stays as it is even after the selection changes. HideInInspector keeps
	/// this public field out of the Unity inspector.
	/// </summary>
	[HideInInspector]
	public bool AllowedToChangeOrder = true;
	#endregion

	#region Events
	public event OrderTypeHandler OnOrderTypeChanged;
	public event UnitOrderHandler OnUnitOrderSent;
	public event GameControlRequestHandler OnGameControlRequestSent;
	#endregion

	#region Event Callers
	/// <summary>
	/// Each event caller checks for subscribers first, so raising an event with none attached does
	/// nothing; handlers run synchronously inside the order method that raised them.
	/// </summary>
	private void OrderTypeChanged(OrderType oldOrderType, OrderType newOrderType) {
		if(OnOrderTypeChanged != null) {
			OnOrderTypeChanged(oldOrderType, newOrderType);
		}
	}
	private void OrderSent(UnitOrder order, BaseUnit unit) {
		if(OnUnitOrderSent != null) {
			OnUnitOrderSent(order, unit);
		}
	}
	private void GameControlRequestSent(GameControlRequest request) {
		if(OnGameControlRequestSent != null) {
			OnGameControlRequestSent(request);
		}
	}
	#endregion

	#region Properties
	/// <summary>
	/// Writes take effect only when changing is allowed and the value differs, so assigning the
	/// current mode raises nothing. Example: going from SpecialOrders to Move clears the special
	/// order and raises (SpecialOrders, Move); going from Move to SpecialOrders keeps whatever
	/// special order is already stored.
	/// </summary>
	public OrderType CurrentOrder {
		get { return _CurrentOrder;}
		set {
			if (AllowedToChangeOrder &&
			    _CurrentOrder != value) {

				OrderType oldOrderType = _CurrentOrder;
				_CurrentOrder = value;
				if (_CurrentOrder != OrderType.SpecialOrders) {
					_CurrentSpecialOrder = default(SpecialOrders);
				}
				// Raised after both fields are updated, so handlers that read CurrentOrder or
				// CurrentSpecialOrder see the new state.
				OrderTypeChanged (oldOrderType, _CurrentOrder);
			}
		}
	}

	/// <summary>
	/// Setting a special order does not switch CurrentOrder to SpecialOrders. A value set while in
	/// another mode is kept until the next CurrentOrder change to a mode other than SpecialOrders
	/// clears it. The event is raised with the unchanged mode as both old and new, only to tell
	/// listeners to refresh.
	/// </summary>
	public SpecialOrders CurrentSpecialOrder {
		get { return _CurrentSpecialOrder; }
		set {
			if (AllowedToChangeOrder &&
			    _CurrentSpecialOrder != value) {

				_CurrentSpecialOrder = value;
				OrderTypeChanged (_CurrentOrder, _CurrentOrder);
			}
		}
	}
	#endregion

	#region Unity Lifecycle
	/// <summary>
	/// Subscribes to UnitManager selection events; this requires UnitManager.Instance to exist by
	/// the time Start runs.
	/// </summary>
	private void Start () {
		UnitManager.Instance.OnUnitSelected	+= OnUnitSelected;
		UnitManager.Instance.OnUnitDeselected += OnUnitDeselected;
		UnitManager.Instance.OnSelectionCleared += OnSelectionCleared;
	}
	#endregion

	#region Unity Cleanup
	/// <summary>
	/// Mirrors Start's subscriptions; the null check skips the unhooking when UnitManager.Instance
	/// is already null during teardown.
	/// </summary>
	protected override void OnDestroyDone () {
		if(UnitManager.Instance != null) {
			UnitManager.Instance.OnUnitSelected	-= OnUnitSelected;
			UnitManager.Instance.OnUnitDeselected -= OnUnitDeselected;
			UnitManager.Instance.OnSelectionCleared -= OnSelectionCleared;
		}
	}
	#endregion

	#region Unit Selection
	/// <summary>
	/// Selecting a unit that is not the player's always drops the mode to None. Selecting a player
	/// unit keeps the mode only if that unit supports it, so adding an unsuitable unit to the
	/// selection cancels, for example, an armed Move mode.
	/// </summary>
	private void OnUnitSelected (BaseUnit baseUnit) {
		if (baseUnit.IsPlayerUnit) {
			Unit unit = baseUnit as Unit;
			// Reset order if new unit does not support it
			if (!unit.SupportsOrder(_CurrentOrder)) {
				CurrentOrder = OrderType.None;
			}
		} else {
			CurrentOrder = OrderType.None;
		}

	}

	/// <summary>
	/// Keeps the mode if any remaining selected Unit still supports it; otherwise it falls back to
	/// None. Example: in Move mode, deselecting the only mobile unit and leaving just units that
	/// don't support Move resets the mode.
	/// </summary>
	private void OnUnitDeselected (BaseUnit baseUnit) {
		// Reset order if no remaining unit supports it
		if (CurrentOrder != OrderType.None) {
			// Attention: Formable Unit Selection can result in empty selection (no Units)!
			if (UnitManager.Instance.SelectedUnits.Count > 0 &&
			    UnitManager.Instance.SelectedUnits.OfType<Unit>().Any(unit => unit.SupportsOrder(CurrentOrder)))
				return;
			CurrentOrder = OrderType.None;
		}
	}
	
	/// <summary>
	/// Clearing the selection always requests None, subject to AllowedToChangeOrder.
	/// </summary>
	private void OnSelectionCleared () {
		CurrentOrder = OrderType.None;
	}
    #endregion

	#region Unit orders - General
	#region Move orders
	/// <summary>
	/// For a group command, one order addressed to the main unit moves the whole group. The
	/// feedback message is shown only when removeWaypoints replaces the path; appending a waypoint
	/// shows just the green indicator. A null unit logs a warning and sends nothing, and units that
	/// don't support Move are skipped silently.
	/// </summary>
	public void Move (Unit unit, Vector3 worldPosition, bool groupCommand, bool removeWaypoints)
	{
		if (unit == null) {
			Debug.LogWarning ("Trying to move deleted unit");
			return;
		}
		if (!unit.SupportsOrder (GameOrderType.Move)) {
			return;
		}

		if (groupCommand && unit.Group != null) {
			unit = unit.Group.MainUnit;
		}

		// Converts the Unity world position into the PositionInfo form carried by order messages.
		PositionInfo targetPositionInfo = worldPosition.ToPositionInfo ();
		UnitMovementOrder moveOrder = OrderFactory.CreateUnitMovementOrder (unit.Id, targetPositionInfo, removeWaypoints);
		NetworkManager.Instance.Send (moveOrder);
		if (removeWaypoints) {
			ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_MOVE"));
		}
		AddMapIndicator (Color.green, worldPosition);
		OrderSent (moveOrder, unit);
	}

	/// <summary>
	/// Makes the unit patrol from the given waypoint to its last waypoint and back to the given waypoint.
	/// </summary>
	public void MoveRecurring (Unit unit, Waypoint waypoint, bool groupCommand)
	{
		// The waypoint must belong to the given unit and must not be its last one, since the
		// patrol runs from it to the last waypoint and back.
		if (unit == null || waypoint == null) {
			return;
		}
		if (waypoint.Owner != unit) {
			Debug.LogError ("Waypoint not owned by given unit");
			return;
		}
		if (waypoint.IsLastWaypoint ()) {
			Debug.LogError ("Waypoint can't be the last waypoint for the unit");
			return;
		}

		if (groupCommand && unit.Group != null) {
			unit = unit.Group.MainUnit;
		}

		// Copies the waypoints from the given one to the end of the list. Example: waypoints A, B,
		// C, D with B given gives B, C, D, and the closing step below appends B again for B, C, D,
		// B. If the waypoint isn't in this unit's list (startIndex stays -1), the list stays empty
		// and nothing is sent.
		List<WaypointInfo> recurringWaypoints = new List<WaypointInfo> ();
		int startIndex = -1;
		for (int i = 0; i < unit.Waypoints.Count; i++) {
			Waypoint currentWaypoint = unit.Waypoints[i];
			// Casting both sides to object forces a reference comparison, bypassing any ==
			// overload the Waypoint type may have.
			if ((object)currentWaypoint == (object)waypoint) {
				startIndex = i;
			}
			if (startIndex != -1 && i >= startIndex) {
				recurringWaypoints.Add (currentWaypoint.Info);
			}
		}
		// Close the loop back to the starting waypoint
		if (startIndex != -1) {
			recurringWaypoints.Add (unit.Waypoints[startIndex].Info);
		}

		if (recurringWaypoints.Count > 0) {
			UnitMovementOrder recurringOrder = OrderFactory.CreateUnitMovementOrder (unit.Id, recurringWaypoints, UnitSpeedType.None, true, true);
			NetworkManager.Instance.Send (recurringOrder);
			OrderSent (recurringOrder, unit);
			ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_MOVE_AREA"));
		}
	}

	/// <summary>
	/// Makes the unit patrol along the coordinates of the given region.
	/// </summary>
	public void MoveRecurring (Unit unit, RALRENOR.NavalWar.NWData.OrderSystem.Region region, bool groupCommand)
	{
		// Checks for nulls first; an empty region is logged and rejected because it would give a
		// patrol with no waypoints.
		if (unit == null || region == null) {
			return;
		}
		if (region.Coordinates.Count == 0) {
			Debug.LogError ("Region is empty");
			return;
		}

		if (groupCommand && unit.Group != null) {
			unit = unit.Group.MainUnit;
		}

		// Each region coordinate becomes one waypoint, in the region's order, using its latitude
		// and longitude in degrees.
		List<WaypointInfo> regionWaypoints = region.Coordinates.Select (coord => new WaypointInfo (new PositionInfo (coord.LatitudeDeg, coord.LongitudeDeg))).ToList ();
		UnitMovementOrder recurringOrder = OrderFactory.CreateUnitMovementOrder (unit.Id, regionWaypoints, UnitSpeedType.None, true, true);
		NetworkManager.Instance.Send (recurringOrder);
		OrderSent (recurringOrder, unit);
		ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_MOVE_AREA"));
	}
	#endregion
	#region Engage position order (Bearing Fire)
	/// <summary>
	/// The fire-permission check runs first, before any group expansion, and reports the failure
	/// from the unit that was passed in. In a group command every member whose selected weapon
	/// class can fire on a bearing gets its own order, and feedback is then shown from the main
	/// unit. showFailMsg controls only whether the no-capable-weapon case is reported.
	/// </summary>
	public void BearingAttack (Unit attacker, Vector3 worldPosition, EngagementStrength engagementStrength, bool groupCommand, bool showFailMsg)
	{
		if (!(GameManager.Instance as GameManager).IsPlayerPermittedToOpenFire) {
			ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_NOT_PERMITTED"), Priority.ImportantOrder);
			return ;
		}
			
		List<Unit> attackers = new List<Unit> ();
		if (groupCommand && attacker.Group != null) {
			attackers.AddRange (attacker.Group.Units.OfType<Unit> ());
			attacker = attacker.Group.MainUnit;
		} else {
			attackers.Add (attacker);
		}

		// Becomes true as soon as one unit receives an order; the indicator and success message
		// are shown once, not once per unit.
		bool isOrderGiven = false;

		foreach (var unit in attackers) {
			if (unit.SelectedWeaponClass != null && unit.SelectedWeaponClass.CanFireBearingOnly) {
				_BearingAttack (unit, worldPosition, engagementStrength);
				isOrderGiven = true;
			}
		}

		if (isOrderGiven) {
			AddMapIndicator (Color.red, worldPosition);
			ShowMessage (attacker, groupCommand, Language.Get("UNIT_ORDER_ATTACK_BEARING"));
		} else if (showFailMsg) {
			ShowMessage (attacker, groupCommand, Language.Get("UNIT_ORDER_ATTACK_BEARING_FAIL"));
		}
	}

	/// <summary>
	/// Creates an engage position order and sends it to the server.
	/// </summary>
	/// <param name="attacker">The attacking unit.</param>
	/// <param name="worldPosition">The target position.</param>
	/// <param name="engagementStrength">The engagement strength the unit should use while attacking.</param>
	private void _BearingAttack (Unit attacker, Vector3 worldPosition, EngagementStrength engagementStrength)
	{
		// Convert Position from WorldPoint3 to PositionInfo
		PositionInfo targetPositionInfo = worldPosition.ToPositionInfo();

		// Get and send engagement order message
		UnitEngagementOrder engagePositionOrder = OrderFactory.CreateEngagePositionOrder (attacker.Id, targetPositionInfo, attacker.SelectedWeaponClassId, EngagementOrderType.BearingFire, engagementStrength, 0);
		// Each unit gets its own engage-position order using its own selected weapon class, so
		// group members with other weapon classes fire independently.
		NetworkManager.Instance.Send (engagePositionOrder);
		OrderSent (engagePositionOrder, attacker);
	}
	#endregion
	#region Engage order (Attack DetectedUnit)
	/// <summary>
	/// Checks run in this order: nulls, fire permission, group redirect, target id, friendliness,
	/// identification, engagement status, feedback and finally the send. Any failure returns before
	/// a message is sent, except that an unidentified target may already be designated a foe by the
	/// identification step.
	/// </summary>
	public void Attack (Unit attacker, DetectedUnit target, EngagementOrderType engagementOrder, EngagementStrength engagementStrength, bool groupCommand, bool targetGroup, bool identifyTarget)
	{
		if (attacker == null || target == null) {
			Debug.LogError ("Attacker or target is null");
			return ;
		}

		if (!(GameManager.Instance as GameManager).IsPlayerPermittedToOpenFire) {
			ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_NOT_PERMITTED"), Priority.ImportantOrder);
			return ;
		}

		if (groupCommand && attacker.Group != null) {
			attacker = attacker.Group.MainUnit;
		}

		// With targetGroup set, the order names the target's group instead of the single contact.
		// If the contact has no group, the flag is turned off so that the factory call and the map
		// indicator treat it as a single target.
		string targetId = target.Id;
		if (targetGroup) {
			if (target.Group != null) {
				targetId = target.Group.Id;
			} else {
				targetGroup = false;
			}
		}

		// Check Target
		if (target.IsFriendly) {
			ShowFailedMessage (attacker, Language.Get ("UNIT_ORDER_ATTACK_FAIL_FRIENDLY"), Priority.ImportantOrder);
			return;
		}
		// Contacts that are not enemies have two outcomes. If identifyTarget is set and the
		// attacker can move, the order becomes Sail so the attacker closes to identify, but a
		// surface ship or submarine given any non-Sail order is refused instead. Otherwise the
		// contact is designated a foe and attacked normally. Example: an aircraft ordered to
		// engage an unknown contact with identify set is turned into a Sail order.
		if (!target.IsEnemy) {
			if (identifyTarget && attacker.SupportsOrder(GameOrderType.Move)) {
				if (engagementOrder != EngagementOrderType.Sail &&
				    (attacker.IsSurfaceShip || attacker.IsSubmarine)) {
					ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_FRIENDFOE"));
					return ;
				}
				engagementOrder = EngagementOrderType.Sail;
			} else {
				ChangeFriendOrFoeDesignation(target, FriendOrFoe.Foe);
				identifyTarget = false;
			}
		} else {
			identifyTarget = false;
		}

		// Check if Unit can engage
		EngagementStatusResultType engagementStatus;
		// At this point attacker is already the main unit, so the group branch asks the group as a
		// whole whether it can engage.
		if (groupCommand && attacker.Group != null) {
			engagementStatus = attacker.Group.GetEngagementStatus(target);
		}
		else {
			engagementStatus = attacker.GetEngagementStatus(target);
		}

		// Out of maximum range lets the order through only as Sail; an attacker without Move
		// support is first forced to EngageNoClosing, which is then rejected. Every other listed
		// disqualification aborts with its own message, and any status not listed falls through to
		// the send.
		switch (engagementStatus) {
		case EngagementStatusResultType.DisqualRangeMax:
			if(!attacker.SupportsOrder(OrderType.Move)) {
				engagementOrder = EngagementOrderType.EngageNoClosing;
			}
			if(engagementOrder != EngagementOrderType.Sail) {
				ShowFailedMessage (attacker, Language.Get ("UNIT_ORDER_ATTACK_FAIL_OUT_OF_RANGE"), Priority.ImportantOrder);
				return;
			}
			break;
		case EngagementStatusResultType.DisqualRangeMin:
			ShowFailedMessage (attacker, Language.Get ("UNIT_ORDER_ATTACK_FAIL_TOO_CLOSE"), Priority.ImportantOrder);
			return;
        case EngagementStatusResultType.NoValidWeaponForTarget:
            ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_NO_VIABLE_WEAPON"), Priority.ImportantOrder);
            return;
        case EngagementStatusResultType.NoWeaponLoaded:
            ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_NO_WEAPON"), Priority.ImportantOrder);
            return;
        case EngagementStatusResultType.WeaponOutOfAmmo:
            ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_NO_AMMO"), Priority.ImportantOrder);
            return;
        case EngagementStatusResultType.NoWeaponAvailableDueToDamage:
            ShowFailedMessage(attacker, Language.Get("UNIT_ORDER_ATTACK_FAIL_WEAPON_DMG"), Priority.ImportantOrder);
            return;
        }

		// Status is Engage. Give engage order.
		if (!identifyTarget && engagementStatus == EngagementStatusResultType.DisqualRangeMax) {
			ShowMessage (attacker, groupCommand, Language.Get("UNIT_ORDER_ATTACK_CLOSE"));
		} else if (identifyTarget) {
			ShowMessage (attacker, groupCommand, Language.Get("UNIT_ORDER_ATTACK_IDENTIFY"));
		} else {
			ShowMessage (attacker, groupCommand, Language.Get("UNIT_ORDER_ATTACK"));
		}


		// Built from the main unit for group commands, with the group id as target when
		// targetGroup survived the checks above.
		UnitEngagementOrder engageOrder = OrderFactory.CreateEngagementOrder (attacker.Id, targetId, attacker.SelectedWeaponClassId, engagementOrder, engagementStrength, groupCommand, targetGroup);
		NetworkManager.Instance.Send (engageOrder);

		// If the target is a group, then show the map indicator at the group leader position, else at the target position
		if (targetGroup && target.Group != null) {
			AddMapIndicator (Color.red, target.Group.MainUnit.SatMapPosition);
		} else {
			AddMapIndicator (Color.red, target.SatMapPosition);
		}
		OrderSent (engageOrder, attacker);
	}
    #endregion
    #region Launch Strike order (launch aircraft at target unit)
    /// <summary>
    /// When firing isn't permitted, the strike is turned into a plain launch toward the target's
    /// transform position instead of being refused. Friendly targets are refused. In a group
    /// command every member with queued aircraft launches on its own, and aircraftCount sums them.
    /// Example: carriers with 4 and 2 queued give one message reporting 6.
    /// </summary>
    public void LaunchAttack(Unit carrier, DetectedUnit target, bool groupCommand)
    {
		if (!(GameManager.Instance as GameManager).IsPlayerPermittedToOpenFire) {
			Launch (carrier, target.transform.position, groupCommand);
			return ;

		} else if (target.IsFriendly) {
			ShowFailedMessage (carrier, Language.Get ("UNIT_ORDER_ATTACK_FAIL_FRIENDLY"), Priority.ImportantOrder);
			return;
		}

		bool isOrderGiven = false;
		int aircraftCount = 0;
		if (groupCommand && carrier.IsInGroup) {
			foreach(Unit unit in carrier.Group.Units.OfType<Unit>()) {
				// Read before _LaunchAttack, because a successful launch clears the queue.
				var aircraftLaunched = unit.LaunchQueue.UnitIds.Count;
				if (_LaunchAttack (unit, target)) {
					isOrderGiven = true;
					aircraftCount += aircraftLaunched;
				}
			}
			// Feedback after the loop is reported from the group's main unit.
			carrier = carrier.Group.MainUnit;
		} else {
			var aircraftLaunched = carrier.LaunchQueue.UnitIds.Count;
			if (_LaunchAttack (carrier, target)) {
				isOrderGiven = true;
				aircraftCount += aircraftLaunched;
			}
		}

		if (isOrderGiven) {
			ShowMessage (carrier, groupCommand, String.Format (Language.Get ("UNIT_ORDER_LAUNCH_ATTACK"), aircraftCount));
			// Add Map Indicator
			AddMapIndicator (Color.red, target.SatMapPosition);
		}

    }

	/// <summary>
	/// Makes the given Unit (carrier) launch aircrafts at another unit (target).
	/// Returns true if an order was given, else false.
	/// </summary>
	/// <param name="carrier">The carrying Unit which launches the aircrafts.</param>
	/// <param name="target">The target Unit.</param>
	private bool _LaunchAttack (Unit carrier, DetectedUnit target) {
		// Returns false without sending for a null target or carrier, an empty launch queue or a
		// carrier that doesn't support LaunchAircraft; callers rely on this flag to decide whether
		// to show feedback.
		if (target == null || carrier == null || carrier.LaunchQueue.IsEmpty) {
			return false;
		}

		if (!carrier.SupportsOrder (GameOrderType.LaunchAircraft)) {
			return false;
		}

		// Launch speed and elevation sub-orders are attached after creation and before sending,
		// because they are added to this message.
		UnitOrder order = OrderFactory.CreateAircraftLaunchOrder (carrier.Id, carrier.LaunchQueue.UnitIds, target.Info);
		SetLaunchElevationAndSpeed(order);
		NetworkManager.Instance.Send (order);
		// MarkAsLaunched runs while the queue still holds the launched ids; Clear then empties it,
		// so a later call sees IsEmpty and sends nothing.
		carrier.LaunchQueue.MarkAsLaunched ();
		carrier.LaunchQueue.Clear ();
		OrderSent (order, carrier);
		return true;
	}

	/// <summary>
	/// Launches the attack.
	/// </summary>
	/// <param name="carrier">The carrier.</param>
	/// <param name="worldPoint">The target point.</param>
	/// <param name="groupCommand">If set to <c>true</c> group command.</param>
	public void Launch(Unit carrier, Vector3 worldPoint, bool groupCommand) {
		// In a group command each member with queued aircraft launches on its own; the no-aircraft
		// failure is shown once, from the given carrier, only if no member had any. The
		// single-unit path leaves that message to the point overload.
		if (groupCommand && carrier.IsInGroup) {
			bool hasAircraftsToLaunch = false;
			foreach(Unit unit in carrier.Group.Units.OfType<Unit>()) {
				if (!unit.LaunchQueue.IsEmpty) {
					Launch(unit, worldPoint);
					hasAircraftsToLaunch = true;
				}
			}
			if (!hasAircraftsToLaunch) {
				ShowFailedMessage(carrier, Language.Get ("UNIT_ORDER_LAUNCH_FAIL_NO_AIR"), Priority.ImportantOrder);
			}
		} else {
			Launch(carrier, worldPoint);
		}
	}

	/// <summary>
	/// Makes a Unit (carrier) launch aircrafts at a given position (worldPoint).
	/// </summary>
	/// <param name="carrier">The carrying Unit which launches the aircrafts.</param>
	/// <param name="worldPoint">The Position where the carrier should launch the aircrafts.</param>
	public void Launch (Unit carrier, Vector3 worldPoint) {
		// Units without LaunchAircraft support are ignored silently; an empty queue, by contrast,
		// is reported.
		if (carrier == null || !carrier.SupportsOrder (GameOrderType.LaunchAircraft)) {
			return;
		}
		if (carrier.LaunchQueue.IsEmpty) {
			ShowFailedMessage (carrier, Language.Get ("UNIT_ORDER_LAUNCH_FAIL_NO_AIR"), Priority.ImportantOrder);
			return;
		}

		// Create dummy movement order
		UnitMovementOrder targetMovementOrder = new UnitMovementOrder ();
		PositionInfo targetPositionInfo = worldPoint.ToPositionInfo ();
		targetMovementOrder.Waypoints.Add (new WaypointInfo (targetPositionInfo));

		// Send launch aircraft message
		UnitOrder order = OrderFactory.CreateAircraftLaunchOrder (carrier.Id, carrier.LaunchQueue.UnitIds, targetMovementOrder);
		SetLaunchElevationAndSpeed(order);
		// The aircraft count is read here, before Clear empties the queue.
		ShowMessage (carrier, false, String.Format (Language.Get ("UNIT_ORDER_LAUNCH"), carrier.LaunchQueue.UnitIds.Count));
		NetworkManager.Instance.Send (order);
		carrier.LaunchQueue.MarkAsLaunched ();
		carrier.LaunchQueue.Clear ();
		AddMapIndicator (Color.blue, worldPoint);
		OrderSent (order, carrier);
	}

	/// <summary>
	/// Same group handling as the point launch, but each carrier sends its aircraft toward a
	/// region.
	/// </summary>
	public void Launch(Unit carrier, RALRENOR.NavalWar.NWData.OrderSystem.Region region, bool groupCommand) {
		if (groupCommand && carrier.IsInGroup) {
			bool hasAircraftsToLaunch = false;
			foreach(Unit unit in carrier.Group.Units.OfType<Unit>()) {
				if (!unit.LaunchQueue.IsEmpty) {
					Launch(unit, region);
					hasAircraftsToLaunch = true;
				}
			}

			if (!hasAircraftsToLaunch) {
				ShowFailedMessage(carrier, Language.Get ("UNIT_ORDER_LAUNCH_FAIL_NO_AIR"), Priority.ImportantOrder);
			}
		} else {
			Launch(carrier, region);
		}
	}

	public void Launch(Unit carrier, RALRENOR.NavalWar.NWData.OrderSystem.Region region){
		if (carrier == null || !carrier.SupportsOrder (GameOrderType.LaunchAircraft)) {
			return;
		}

		if (carrier.LaunchQueue.IsEmpty) {
			ShowFailedMessage (carrier, Language.Get ("UNIT_ORDER_LAUNCH_FAIL_NO_AIR"), Priority.ImportantOrder);
			return;
		}

		// Unlike the single-point launch, this embedded movement order is marked IsParameter and
		// carries one waypoint per region coordinate.
		UnitMovementOrder targetMovementOrder = new UnitMovementOrder ();
		targetMovementOrder.IsParameter = true;

		foreach (RALRENOR.NavalWar.NWData.OrderSystem.Coordinate coordinate in region.Coordinates) {
			targetMovementOrder.Waypoints.Add (new WaypointInfo (new PositionInfo(coordinate.LatitudeDeg, coordinate.LongitudeDeg)));
		}

		UnitOrder order = OrderFactory.CreateAircraftLaunchOrder (carrier.Id, carrier.LaunchQueue.UnitIds, targetMovementOrder);
		SetLaunchElevationAndSpeed(order);
		ShowMessage ( carrier, false, String.Format (Language.Get ("UNIT_ORDER_LAUNCH_AREA"), carrier.LaunchQueue.UnitIds.Count));
		NetworkManager.Instance.Send (order);
        carrier.LaunchQueue.MarkAsLaunched();
        carrier.LaunchQueue.Clear();
        OrderSent(order, carrier);
	}

	/// <summary>
	/// Reads the flight-deck settings from iGUICode_Game and appends a SetSpeed sub-order only when
	/// the speed isn't Full, and a SetElevation sub-order only when the elevation isn't FlightDeck,
	/// so default settings add nothing. If the GUI instance is null the order is left unchanged.
	/// </summary>
	private void SetLaunchElevationAndSpeed(UnitOrder launchOrder) {
		if (iGUICode_Game.Instance != null) {
			// Set Flight Deck Launch Speed
			if (iGUICode_Game.Instance.getFlightDeckLaunchSpeed () != UnitSpeedType.Full) {
				UnitOrder launchSpeedOrder = new UnitOrder ();
				launchSpeedOrder.UnitOrderType = UnitOrderType.SetSpeed;
				launchSpeedOrder.UnitSpeedType = iGUICode_Game.Instance.getFlightDeckLaunchSpeed ();
				launchOrder.UnitOrders.Add (launchSpeedOrder);
			}
			// Set Flight Deck Launch Elevation
			if (iGUICode_Game.Instance.getFlightDeckLaunchElevation () != HeightDepthPoints.FlightDeck) {
				UnitOrder launchElevationOrder = new UnitOrder ();
				launchElevationOrder.UnitOrderType = UnitOrderType.SetElevation;
				launchElevationOrder.HeightDepthPoints = iGUICode_Game.Instance.getFlightDeckLaunchElevation ();
				launchOrder.UnitOrders.Add (launchElevationOrder);
			}
		}
	}
    #endregion
    #endregion

    #region Navy and Air
	#region Automatically and manually change Weapon Orders
	/**
     * Set the weapon orders for a unit with the desired parameter.If groupCommand == true
	 * the command is given to all units in that group. The mainUnit will be picked independently of 
	 * the unit selection. 
     */
	public void SetWeaponOrders( Unit unit, WeaponOrders weaponOrders, bool groupCommand) {

		// A single unit whose weapon orders already match is skipped. A group command always
		// proceeds: it addresses every member, sends a request only to those whose orders differ,
		// and still shows the message even if none needed a change. Example: a group of three with
		// one member already holding fire sends two requests.
		if (unit != null) {
			if (groupCommand || unit.Info.WeaponOrders != weaponOrders) {
				if (groupCommand && unit.Group != null) {
					unit = unit.Group.MainUnit;

					foreach (Unit groupUnit in unit.Group.Units.OfType<Unit>()) {
						if (groupUnit.Info.WeaponOrders != weaponOrders) {
							GameControlRequest unitWeaponOrdersRequest = OrderFactory.CreateUnitWeaponOrdersOrder (weaponOrders, groupUnit.Id);
							NetworkManager.Instance.Send(unitWeaponOrdersRequest);
							GameControlRequestSent(unitWeaponOrdersRequest);
						}
					}
				} else {
					GameControlRequest unitWeaponOrdersRequest = OrderFactory.CreateUnitWeaponOrdersOrder (weaponOrders, unit.Id);
					NetworkManager.Instance.Send(unitWeaponOrdersRequest);
					GameControlRequestSent(unitWeaponOrdersRequest);
				}
				// Values other than the three listed send their requests without a feedback
				// message.
				switch (weaponOrders) {
				case WeaponOrders.WEAPON_HOLD_FIRE:
					ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_HOLD_FIRE"));
					break;
				case WeaponOrders.WEAPON_FIRE_AT_WILL:
					ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_FIRE_CLEARED"));
					break;
				case WeaponOrders.WEAPON_SELF_DEFENCE:
					ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_FIRE_SELF_DEFENCE"));
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sets the global weapon orders to all units of the player.
	/// </summary>
	/// <param name="weaponOrders">The new weapon orders.</param>
	public void SetGlobalWeaponOrders (WeaponOrders weaponOrders, bool changeAllUnits) {
		// Sent only when player info exists and the default differs from what the player already
		// has; changeAllUnits is passed through unchanged in the request.
		if ((GameManager.Instance as GameManager).PlayerInfo != null && (GameManager.Instance as GameManager).PlayerInfo.DefaultWeaponOrders != weaponOrders) {
			GameControlRequest globalWeaponOrdersRequest = OrderFactory.CreateGlobalWeaponOrdersOrder (weaponOrders, changeAllUnits);
			NetworkManager.Instance.Send (globalWeaponOrdersRequest);
			GameControlRequestSent (globalWeaponOrdersRequest);
		}
	}

	/// <summary>
	/// Applies only to sensors that can switch between passive and active, whose state would
	/// actually change, and which have an owner. A sensor that isn't ready produces a failure
	/// message instead of an order.
	/// </summary>
	public void SetSensorActiveState(Sensor sensor, bool active) {
		if (sensor != null
		    && sensor.Class.IsPassiveActiveSensor
		    && sensor.Info.IsActive != active
		    && sensor.Owner != null) {
			if (sensor.IsReady) {
				UnitOrder activationMessage = OrderFactory.CreateSensorActivationOrder (sensor.Owner.Id, sensor.Id, active);
				if (active) {
					ShowMessage (sensor.Owner, false, String.Format (Language.Get ("UNIT_ORDER_SENSOR_ACTIVE_ON"), sensor.ShortName));
				} else {
					ShowMessage (sensor.Owner, false, String.Format (Language.Get ("UNIT_ORDER_SENSOR_ACTIVE_OFF"), sensor.ShortName));
				}
				NetworkManager.Instance.Send (activationMessage);
				OrderSent (activationMessage, sensor.Owner);
			} else {
				ShowFailedMessage (sensor.Owner, String.Format (Language.Get ("UNIT_ORDER_SENSOR_ACTIVE_FAIL"), sensor.ShortName));
			}
		}
	}

	/// <summary>
	/// Unlike activation, there is no check that the deployed state differs, so repeating a deploy
	/// request sends it again. isDeep affects only the message when deploying.
	/// </summary>
	public void SetSensorDeployedState(Sensor sensor, bool deployed, bool isDeep) {
		if (sensor != null
		    && sensor.Class.IsDeployableSensor
		    && sensor.Owner != null) {
			if (sensor.IsReady) {
				UnitOrder deploymentMessage = OrderFactory.CreateSensorDeploymentOrder (sensor.Owner.Id, sensor.Id, deployed, isDeep);
				if (deployed) {
					if (isDeep) {
						ShowMessage (sensor.Owner, false, String.Format (Language.Get ("UNIT_ORDER_SENSOR_DEPLOY_DEEP"), sensor.ShortName));
					} else {
						ShowMessage (sensor.Owner, false, String.Format (Language.Get ("UNIT_ORDER_SENSOR_DEPLOY"), sensor.ShortName));
					}
				} else {
					ShowMessage (sensor.Owner, false, String.Format (Language.Get ("UNIT_ORDER_SENSOR_UNDEPLOY"), sensor.ShortName));
				}
				NetworkManager.Instance.Send (deploymentMessage);
				OrderSent (deploymentMessage, sensor.Owner);
			} else {
				ShowFailedMessage (sensor.Owner, String.Format (Language.Get ("UNIT_ORDER_SENSOR_DEPLOY_FAIL"), sensor.ShortName));
			}
		}
	}
	#endregion

	/// <summary>
	/// Built directly rather than through OrderFactory; sent only when the value differs from the
	/// current RealTimeCompressionFactor.
	/// </summary>
	public void SetTimeCompression(int compression) {
		if (compression != (GameManager.Instance as GameManager).RealTimeCompressionFactor) {
			GameControlRequest request = new GameControlRequest ();
			request.ControlRequestType = CommsMarshaller.GameControlRequestType.TimeCompressionRequest;
			request.ControlParameterValue = compression;
			NetworkManager.Instance.Send (request);
			GameControlRequestSent (request);
		}
	}
	#region Groups
	/// <summary>
	/// Only this method wraps sending in try/catch. An exception from the send or from
	/// OnUnitOrderSent handlers is logged and swallowed instead of propagating.
	/// </summary>
	public void SetNewGroupFormation(Group group, Formation formation) {
		if (group != null && group.MainUnit != null && formation != null) {
			UnitOrder setGroupFormationOrder = OrderFactory.CreateNewGroupFormationOrder (group.MainUnit.Id, formation);
			try {
                NetworkManager.Instance.Send(setGroupFormationOrder);
                OrderSent(setGroupFormationOrder, group.MainUnit);
            } catch (Exception e) {
				Debug.Log (String.Format ("ERROR: {0}", e.Message));
			}
		}
	}
    
	public void SetUnitFormationPosition (Unit unit, string formationPosId) {
		if (unit != null) {
			UnitOrder setUnitFormationOrder = OrderFactory.CreateSetUnitFormationOrder(unit.Id, formationPosId);
			NetworkManager.Instance.Send(setUnitFormationOrder);
			OrderSent(setUnitFormationOrder,unit);
		}
	}

	/// <summary>
	/// Only units that CanBeInGroupWith the group's main unit are listed; if none qualify, nothing
	/// is sent.
	/// </summary>
	public void JoinGroup(Group group, List<Unit> units) {
		List<string> newGroupUnitIds = new List<string>();
		foreach (Unit unit in units) {
			if (unit.CanBeInGroupWith(group.MainUnit)) {
				newGroupUnitIds.Add(unit.Id);
			}
		}
		if (newGroupUnitIds.Count > 0) {
			UnitOrder joinGroupOrder = OrderFactory.CreateJoinGroupOrder (group.Id, group.MainUnit.Id, newGroupUnitIds);
			NetworkManager.Instance.Send(joinGroupOrder);
			OrderSent (joinGroupOrder, group.MainUnit);
		}
	}

	/// <summary>
	/// ToList fixes the sequence so it can be enumerated repeatedly. If the selection includes the
	/// main unit, the split is inverted: the remaining members leave instead. Example: group M, A,
	/// B, C with M and A selected splits off B and C.
	/// </summary>
	public void SplitGroup(Group group, IEnumerable<Unit> newGroupUnits) {
		if (newGroupUnits != null && group != null && newGroupUnits.Any()) {
			newGroupUnits = newGroupUnits.ToList();
			if (newGroupUnits.Any(u => u.Id == group.MainUnit.Id)) {
				newGroupUnits = group.Units.OfType<Unit>().Where(u => !newGroupUnits.Contains(u)).ToList();
			}
			var newGroupUnitIds = newGroupUnits.Select(unit => unit.Id).ToList();

			UnitOrder splitGroupOrder = OrderFactory.CreateSplitGroupOrder(group.MainUnit.Id, newGroupUnitIds);
			NetworkManager.Instance.Send (splitGroupOrder);
			OrderSent (splitGroupOrder, group.MainUnit);
		}
	}

	/// <summary>
	/// The first unit of the sequence becomes the new group's main unit.
	/// </summary>
	public void CreateNewGroup(IEnumerable<Unit> newGroupUnits) {
		if (newGroupUnits.Any()) {
			CreateNewGroup(newGroupUnits.First(), newGroupUnits);
		}
	}

	/// <summary>
	/// Builds the same join-group message as JoinGroup, but with an empty group id. A null main
	/// unit gives an empty main unit id and a null unit in OnUnitOrderSent.
	/// </summary>
	public void CreateNewGroup(Unit newGroupMainUnit, IEnumerable<Unit> newGroupUnits) {
		if (newGroupUnits != null && newGroupUnits.Any()) {
			var newGroupUnitIds = newGroupUnits.Select(unit => unit.Id).ToList();

			String GroupId = String.Empty;
			String MainUnitId = (newGroupMainUnit != null) ? newGroupMainUnit.Id : String.Empty;
			UnitOrder createGroupOrder = OrderFactory.CreateJoinGroupOrder(GroupId, MainUnitId, newGroupUnitIds);
			NetworkManager.Instance.Send (createGroupOrder);
			OrderSent (createGroupOrder, newGroupMainUnit);
		}
	}
	#endregion
    #endregion

    #region Air Units
    /// <summary>
    /// The order is addressed to the carrying unit and names the carried unit and the loadout by
    /// name. Feedback comes from the carrier, while OnUnitOrderSent receives the carried unit.
    /// </summary>
    public void ChangeWeaponLoad(CarriedUnit carriedUnit, UnitClassWeaponLoads weaponLoad)
    {
        if (weaponLoad != null && carriedUnit != null && carriedUnit.CarriedByUnit != null)
        {
            UnitOrder changeWeaponLoad = OrderFactory.CreateChangeAircraftLoadoutOrder(carriedUnit.CarriedByUnit.Id, carriedUnit.Id, weaponLoad.Name);
            ShowMessage(carriedUnit.CarriedByUnit, false, String.Format(Language.Get("UNIT_ORDER_CHANGE_WEAPON_LOAD"), carriedUnit.ClassShortName));
            NetworkManager.Instance.Send(changeWeaponLoad);
            OrderSent(changeWeaponLoad, carriedUnit);
        }
    }
	#endregion

	#region Unit orders - Navy
	/// <summary>
	/// The single-unit overload is not a group command; the Group overload passes the main unit
	/// with groupCommand true.
	/// </summary>
	public void SetElevation(Unit unit, HeightDepthPoints elevation) {
		SetElevation (unit, elevation, false);
	}
	public void SetElevation(Unit unit, HeightDepthPoints elevation, bool groupCommand) {
		// Skipped when the unit doesn't support SetElevation or its user-defined elevation already
		// matches. groupCommand only changes the feedback message, since the order itself carries
		// just the unit id.
		if (unit != null && unit.SupportsOrder(GameOrderType.SetElevation) && unit.UserDefinedElevation != elevation) {
			// Localization key built from the enum name, for example FlightDeck becomes
			// E_HeightDepthPoints_FlightDeck.
			string elevationStringPath = "E_HeightDepthPoints_" + elevation.ToString();
			string elevationString = Language.Get(elevationStringPath);
			ShowMessage (unit, groupCommand, String.Format (Language.Get ("UNIT_ORDER_SET_ELEVATION"), elevationString.ToUpper ()));
			UnitOrder setElevationOrder = OrderFactory.CreateSetElevationOrder (unit.Info.Id, elevation);
			NetworkManager.Instance.Send (setElevationOrder);
			OrderSent (setElevationOrder, unit);
		}
	}

	public void SetElevation(Group group, HeightDepthPoints elevation) {
		SetElevation (group.MainUnit, elevation, true);
	}

	/// <summary>
	/// Sent only when the speed changes and the unit supports SetSpeed. Stopped and Flank have
	/// their own messages; any other speed is named through the key built from its enum name, for
	/// example Full becomes E_UnitSpeedType_Full.
	/// </summary>
	public void SetSpeed(Unit unit, UnitSpeedType speedType) {
		if (unit.UserDefinedSpeed != speedType && unit.SupportsOrder(GameOrderType.SetSpeed)) {
			if (speedType == UnitSpeedType.Stopped) {
				ShowMessage (unit, false, Language.Get ("UNIT_ORDER_SET_SPEED_STOP"));
			} else if (speedType == UnitSpeedType.Flank) {
				ShowMessage (unit, false, Language.Get ("UNIT_ORDER_SET_SPEED_AFTERBURNER"));
			} else {
				string speedTypeStringPath = "E_UnitSpeedType_" + speedType.ToString ();
				string speedTypeString = Language.Get (speedTypeStringPath);
				ShowMessage (unit, false, String.Format (Language.Get ("UNIT_ORDER_SET_SPEED"), speedTypeString));
			}
			UnitOrder setSpeedOrder = OrderFactory.CreateSetSpeedOrder (unit.Id, speedType);
			NetworkManager.Instance.Send (setSpeedOrder);
			OrderSent (setSpeedOrder, unit);
		}
	}

	/// <summary>
	/// Unlike the unit overload, this one never checks for an unchanged speed or for support; it
	/// always sends an order to the main unit with the group flag set.
	/// </summary>
	public void SetSpeed(Group group, UnitSpeedType speedType) {
		if (speedType == UnitSpeedType.Stopped) {
			ShowMessage (group.MainUnit, true, Language.Get ("UNIT_ORDER_SET_SPEED_STOP"));
		} else if (speedType == UnitSpeedType.Flank) {
			ShowMessage (group.MainUnit, true, Language.Get ("UNIT_ORDER_SET_SPEED_AFTERBURNER"));
		} else {
			string speedTypeStringPath = "E_UnitSpeedType_" + speedType.ToString ();
			string speedTypeString = Language.Get (speedTypeStringPath);
			ShowMessage (group.MainUnit, true, String.Format (Language.Get ("UNIT_ORDER_SET_SPEED"), speedTypeString));
		}
		UnitOrder setSpeedOrder = OrderFactory.CreateSetSpeedOrder (group.MainUnit.Id, speedType, true);
		NetworkManager.Instance.Send (setSpeedOrder);
		OrderSent (setSpeedOrder, group.MainUnit);
	}

	#endregion

	#region Sortie Specific Orders
	/// <summary>
	/// Sent only when the contact's classification differs. Attack also calls this to mark
	/// unidentified contacts as foes.
	/// </summary>
	public void ChangeFriendOrFoeDesignation(DetectedUnit detectedUnit, FriendOrFoe friendOrFoe) {
		if (detectedUnit.FriendOrFoeClassification != friendOrFoe) {
			GameControlRequest request = OrderFactory.CreateFriendOrFoeDesignationOrder(detectedUnit.Id, friendOrFoe);
			NetworkManager.Instance.Send(request);
			GameControlRequestSent (request);
		}
	}
	#endregion

	#region Carrier Specific Orders
	/// <summary>
	/// The order goes to the main unit for a group command, but OnUnitOrderSent and the feedback
	/// message use the unit that was passed in.
	/// </summary>
	public void ReturnToBase(Unit unit, bool groupCommand) {
		string unitId = unit.Id;
		if (groupCommand && unit.Group != null) {
			unitId = unit.Group.MainUnit.Id;
		}
		UnitOrder order = OrderFactory.CreateReturnToBaseOrder (unitId);
		NetworkManager.Instance.Send (order);
		OrderSent (order, unit);
		ShowMessage (unit, groupCommand, Language.Get ("UNIT_ORDER_RETURN_TO_BASE"));
	}

	/// <summary>
	/// Same addressing as ReturnToBase, with the carrier's id as the new base and no feedback
	/// message.
	/// </summary>
	public void SetHomeBase(Unit unit, Unit carrier, bool groupCommand) {
		string unitId = unit.Id;
		if (groupCommand && unit.Group != null) {
			unitId = unit.Group.MainUnit.Id;
		}
		UnitOrder order = OrderFactory.CreateSetBaseOrder (unitId, carrier.Id);
		NetworkManager.Instance.Send (order);
		OrderSent (order, unit);
	}

	/// <summary>
	/// Both the receiving unit and the refueling unit must be aircraft; otherwise an error is
	/// logged and nothing is sent.
	/// </summary>
	public void RefuelInAir(Unit unit, Unit refuelingUnit) {
		if (!unit.IsAircraft || !refuelingUnit.IsAircraft) {
			Debug.LogError("Trying to issue refuel air order, but not both units are air units!");
			return;
		}

		UnitOrder order = OrderFactory.CreateRefuelInAirOrder (unit.Id, refuelingUnit.Id);
		NetworkManager.Instance.Send (order);
		OrderSent (order, unit);
	}
	#endregion

	#region StrikeForce carrier orders
	public void ReturnToFormation(Unit unit) {
		// Uses the single-point movement order with the unit's own Position and true in the
		// argument Move passes as removeWaypoints.
		UnitMovementOrder returnToFormationOrder = OrderFactory.CreateUnitMovementOrder (unit.Id, unit.Position, true);
		NetworkManager.Instance.Send (returnToFormationOrder);
		OrderSent (returnToFormationOrder, unit);
		ShowMessage (unit, false, Language.Get ("UNIT_ORDER_RETURN_TO_FORMATION"));
	}
    #endregion

    #region Message
    /// <summary>
    /// The message is added to the local chat under the player's name before it is sent; the
    /// overload below takes a SendMessageTo recipient instead of a player id.
    /// </summary>
    public void CreateMessageToPlayer(string playerId, string message) {
        MessageManager.Instance.CreateChatMessage(message, GameManager.Instance.PlayerName);
        NetworkManager.Instance.Send(OrderFactory.CreateMessageToPlayers(playerId, message));
    }

    public void CreateMessageToPlayer(SendMessageTo recipient, string message) {
        MessageManager.Instance.CreateChatMessage(message, GameManager.Instance.PlayerName);
        NetworkManager.Instance.Send(OrderFactory.CreateMessageToPlayers(recipient, message));
    }
    #endregion
    #region Order Message Feedback
    /// <summary>
    /// Nothing is shown for a null unit or an empty message. The body is the unit's label, replaced
    /// by the group's label for a group message when the unit has a group.
    /// </summary>
    private void ShowMessage (BaseUnit fromUnit, bool isGroupMsg, string message, Priority priority)
	{
		if (fromUnit != null && !String.IsNullOrEmpty (message)) {
			Message msg = Message.CreateMessage(message, MessageType.UnitOrderGiven, priority);
			msg.From = fromUnit.Id;
			msg.Body = fromUnit.GetLabel ();
			msg.Icon = GUIManager.Instance.GetUnitTypeIcon (fromUnit);
			msg.IsGroupMessage = isGroupMsg;
			if (isGroupMsg && fromUnit.Group != null) {
				msg.Body = fromUnit.Group.GetLabel ();
			}
			MessageManager.Instance.AddMessage (msg);
		}
	}
	
	/// <summary>
	/// Default priority is Order; attack and launch refusals use the priority overloads with
	/// ImportantOrder instead.
	/// </summary>
	private void ShowMessage (BaseUnit fromUnit, bool isGroupMsg, string message)
	{
		if (fromUnit != null) {
			ShowMessage (fromUnit, isGroupMsg, message, Priority.Order);
		}
	}

	/// <summary>
	/// Failure messages use the UnitOrderFailed type and always carry the single unit's label, even
	/// for group commands.
	/// </summary>
	private void ShowFailedMessage (BaseUnit fromUnit, string message, Priority priority)
	{
		if (fromUnit != null && !String.IsNullOrEmpty (message)) {
			Message msg = Message.CreateMessage (message, MessageType.UnitOrderFailed, priority);
			msg.From = fromUnit.Id;
			msg.Body = fromUnit.GetLabel ();
			msg.Icon = GUIManager.Instance.GetUnitTypeIcon (fromUnit);
			MessageManager.Instance.AddMessage (msg);
		}
	}
    
	private void ShowFailedMessage (BaseUnit fromUnit, string message)
	{
		ShowFailedMessage (fromUnit, message, Priority.Order);
	}
	#endregion
	#region Map Icons
	/// <summary>
	/// The color marks the order kind across this class: green move, red attack, blue launch,
	/// magenta mines, cyan sonobuoys and grey jamming.
	/// </summary>
	private void AddMapIndicator (Color color, Vector3 position)
	{
		// Use the given position, so the user sees the indicator at the order's target
		Vector3 point = position;

		// Show Map Indicator
		SatelliteMapManager.AddMapIndicator (point, color, new Vector2 (10f, 10f), new Vector2 (20f, 20f), .4f, .2f);
	}
	#endregion

	/// <summary>
	/// Units without DropMine support are ignored silently. The order is sent only if at least one
	/// mine-laying weapon has ammunition left; dropAll changes only the message and the flag passed
	/// to the factory.
	/// </summary>
	public void DropMine(Unit unit, Vector3 worldPosition, bool dropAll) {
		if(unit.SupportsSpecialOrder(SpecialOrders.DropMine)) {
			bool canFire = false;

			// The loop keeps scanning after a match; the result is the same because canFire only
			// ever becomes true.
			foreach (Weapon weapon in unit.Weapons) {
				if (weapon.Class.SpecialOrders == SpecialOrders.DropMine && weapon.Info.AmmunitionRemaining > 0) {
					canFire = true;
				}
			}
			if(canFire) {
				PositionInfo targetPosition = worldPosition.ToPositionInfo();

				UnitOrder mineDeploymentOrder = OrderFactory.CreateMineDeploymentOrder(unit.Id, targetPosition, dropAll);
				if (dropAll) {
					ShowMessage (unit, false, Language.Get("UNIT_ORDER_DROP_MINE_ALL"));
				} else {
					ShowMessage (unit, false, Language.Get("UNIT_ORDER_DROP_MINE"));
				}
				NetworkManager.Instance.Send(mineDeploymentOrder);
				AddMapIndicator (Color.magenta, worldPosition);
				OrderSent(mineDeploymentOrder, unit);
			} else {
				ShowFailedMessage(unit, Language.Get("UNIT_ORDER_DROP_MINE_FAIL_AMMO"), Priority.ImportantOrder);
			}
		}
	}
	/// <summary>
	/// Drops a single sonobuoy requiring a MouseClick and saving all informations in the server instead of the client.
	/// </summary>
	/// <param name="unit">The unit which should drop the sonobuoy</param>
	/// <param name="worldPosition">The position in the world or on the map where the sonobuoy should be dropped</param>
	/// <param name="active">If set to <c>true</c> the sonobuoy is active and sending actively a sound signal.</param>
	/// <param name="intermediateDepth">If set to <c>true</c> the sonobuoy is send to an intermediate depth. Else to a deep depth.</param>
	public void DropSonobuoy(Unit unit, Vector3 worldPosition, bool active, bool intermediateDepth) {
		// Requires DropSonobuoy support and at least one sonobuoy weapon with ammunition;
		// intermediateDepth and active are passed straight to the factory.
		if(unit != null && unit.SupportsSpecialOrder(SpecialOrders.DropSonobuoy)) {
			bool canFire = false;
			
			foreach (Weapon weapon in unit.Weapons) {
				if (weapon.Class.SpecialOrders == SpecialOrders.DropSonobuoy && weapon.Info.AmmunitionRemaining > 0) {
					canFire = true;
				}
			}
			if(canFire) {
				PositionInfo targetPosition = worldPosition.ToPositionInfo();

				UnitOrder sonobuoyDeploymentOrder = OrderFactory.CreateSonobuoyDeploymentOrder(unit.Id, targetPosition, active, intermediateDepth);
				NetworkManager.Instance.Send(sonobuoyDeploymentOrder);

				ShowMessage (unit, false, Language.Get("UNIT_ORDER_DROP_SONOBUOY"));

				AddMapIndicator (Color.cyan, worldPosition);
				OrderSent(sonobuoyDeploymentOrder, unit);
			} else {
				ShowFailedMessage(unit, Language.Get("UNIT_ORDER_DROP_SONOBUOY_FAIL"), Priority.ImportantOrder);
			}
		}
	}
	/// <summary>
	/// Drops a single sonobuoy with user-defined radius and saving all informations in the server instead of the client.
	/// </summary>
	/// <param name="unit">The unit which should drop the sonobuoy</param>
	/// <param name="worldPosition">The position in the world or on the map where the sonobuoy should be dropped</param>
	/// <param name="active">If set to <c>true</c> the sonobuoy is active and sending actively a sound signal.</param>
	/// <param name="radiusM">The radius of the double ring around the sonobuoy. The inner ring is during deploytime (deflade)</param>
	public void DropSonobuoy(Unit unit, Vector3 worldPosition, bool active, float radiusM) {
		// Same gating as the depth overload, but two messages are sent: a movement order to the
		// drop point first, then the deployment order with its radius.
		if(unit != null && unit.SupportsSpecialOrder(SpecialOrders.DropSonobuoy)) {
			bool canFire = false;
			
			foreach (Weapon weapon in unit.Weapons) {
				if (weapon.Class.SpecialOrders == SpecialOrders.DropSonobuoy && weapon.Info.AmmunitionRemaining > 0) {
					canFire = true;
				}
			}
			if(canFire) {
				PositionInfo targetPosition = worldPosition.ToPositionInfo();

				// Move to the target position first, keeping existing waypoints while Left Control is held
				UnitMovementOrder targetMovementOrder = OrderFactory.CreateUnitMovementOrder(unit.Id, targetPosition, !Input.GetKey(KeyCode.LeftControl));
				NetworkManager.Instance.Send(targetMovementOrder);

				UnitOrder sonobuoyUnitOrder = OrderFactory.CreateSonobuoyDeploymentOrder(unit.Id, targetPosition, active, radiusM);
				ShowMessage (unit, false, Language.Get("UNIT_ORDER_DROP_SONOBUOY_AREA"));
				NetworkManager.Instance.Send(sonobuoyUnitOrder);
			
				// Only the deployment order is reported through OnUnitOrderSent; the movement
				// order sent before it is not, and no map indicator is drawn, unlike the depth
				// overload.
				OrderSent(sonobuoyUnitOrder, unit);
			} else {
				ShowFailedMessage(unit, Language.Get("UNIT_ORDER_DROP_SONOBUOY_FAIL"), Priority.ImportantOrder);
			}
		}
	}

	/// <summary>
	/// Each jammer order is sent only if the unit supports that special order. No ammunition check
	/// or feedback message is made, only the grey indicator and the event.
	/// </summary>
	public void JammerCommunicationDegradation(Unit unit, Vector3 worldPosition) {
		if (unit.SupportsSpecialOrder(SpecialOrders.JamCommunications)) {
			PositionInfo targetPosition = worldPosition.ToPositionInfo();

			UnitOrder commsJammingOrder = OrderFactory.CreateCommunicationDegradationJammingOrder(unit.Id, targetPosition);
			NetworkManager.Instance.Send(commsJammingOrder);
			AddMapIndicator (Color.grey, worldPosition);
			OrderSent(commsJammingOrder, unit);
		}
	}

	public void JammerRadarDegradation(Unit unit, Vector3 worldPosition) {
		if (unit.SupportsSpecialOrder(SpecialOrders.JamRadar)) {
			PositionInfo targetPosition = worldPosition.ToPositionInfo();

			UnitOrder radarJammingOrder = OrderFactory.CreateRadarDegradationJammingOrder(unit.Id, targetPosition);
			NetworkManager.Instance.Send(radarJammingOrder);
			AddMapIndicator (Color.grey, worldPosition);
			OrderSent(radarJammingOrder, unit);
		}
	}

	/// <summary>
	/// Distortion follows the same pattern as the degradation jamming above, with its own special
	/// order and factory call.
	/// </summary>
	public void JammerRadarDistortion(Unit unit, Vector3 worldPosition) {
		if (unit.SupportsSpecialOrder(SpecialOrders.DistortRadar)) {
			PositionInfo targetPosition = worldPosition.ToPositionInfo();

			UnitOrder radarJammingOrder = OrderFactory.CreateRadarDistortionOrder(unit.Id, targetPosition);
			NetworkManager.Instance.Send(radarJammingOrder);
			AddMapIndicator (Color.grey, worldPosition);
			OrderSent(radarJammingOrder, unit);
		}
	}

	/// <summary>
	/// Sent only when player info exists and the setting differs from what the player already has.
	/// </summary>
	public void SetDefaultFoFDesignation(bool isAllUndefinedTargetsHostile) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null && (GameManager.Instance as GameManager).PlayerInfo.IsAllUnknownContactsHostile != isAllUndefinedTargetsHostile) {
			GameControlRequest request = OrderFactory.CreateDefaultFoFDesignationRequest(isAllUndefinedTargetsHostile);
			NetworkManager.Instance.Send(request);
			GameControlRequestSent (request);
		}
	}

	/// <summary>
	/// Same change check as the default friend-or-foe setting, applied to automatic evasion.
	/// </summary>
	public void SetAutomaticEvasionStatus(bool isAutomaticallyEvadingAttacks) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null && (GameManager.Instance as GameManager).PlayerInfo.IsAutomaticallyEvadingAttacks != isAutomaticallyEvadingAttacks) {
			GameControlRequest request = OrderFactory.CreateAutomaticEvasionStatusRequest(isAutomaticallyEvadingAttacks);
			NetworkManager.Instance.Send(request);
			GameControlRequestSent (request);
		}
	}

	/// <summary>
	/// Same change check, applied to automatically responding to active sensors.
	/// </summary>
	public void SetAutomaticActiveSensorResponse(bool isAlwaysRespondingToActiveSensor) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null && (GameManager.Instance as GameManager).PlayerInfo.IsAutomaticallyRespondingToActiveSensor != isAlwaysRespondingToActiveSensor) {
			GameControlRequest request = OrderFactory.CreateAutomaticActiveSensorResponseRequest(isAlwaysRespondingToActiveSensor);
			NetworkManager.Instance.Send(request);
			GameControlRequestSent (request);
		}
	}
	
	/// <summary>
	/// Sent when either the flag or the target compression differs. Example: the flag already true
	/// with compression 10 requested as 20 sends a request carrying both values.
	/// </summary>
	public void SetAutomaticTimeCompressionOnDetection(bool isAutomaticallyChangingTimeCompressionOnDetection, int timeCompressionToChangeTo) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null) {
			if ((GameManager.Instance as GameManager).PlayerInfo.IsAutomaticallyChangingTimeOnDetection != isAutomaticallyChangingTimeCompressionOnDetection || (GameManager.Instance as GameManager).PlayerInfo.TimeCompressionOnDetection != timeCompressionToChangeTo) {
				GameControlRequest request = OrderFactory.CreateAutomaticTimeCompressionOnDetectionRequest(isAutomaticallyChangingTimeCompressionOnDetection, timeCompressionToChangeTo);
				NetworkManager.Instance.Send(request);
				GameControlRequestSent (request);
			}
		}
	}
	
	/// <summary>
	/// Same rule as on detection, for battle reports.
	/// </summary>
	public void SetAutomaticTimeCompressionOnBattleReport(bool isAutomaticallyChangingTimeCompressionOnBattleReport, int timeCompressionToChangeTo) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null) {
			if ((GameManager.Instance as GameManager).PlayerInfo.IsAutomaticallyChangingTimeOnBattleReport != isAutomaticallyChangingTimeCompressionOnBattleReport || (GameManager.Instance as GameManager).PlayerInfo.TimeCompressionOnBattleReport != timeCompressionToChangeTo) {
				GameControlRequest request = OrderFactory.CreateAutomaticTimeCompressionOnBattleReportRequest(isAutomaticallyChangingTimeCompressionOnBattleReport, timeCompressionToChangeTo);
				NetworkManager.Instance.Send(request);
				GameControlRequestSent (request);
			}
		}
	}
	
	/// <summary>
	/// Same rule as on detection, for the no-order case.
	/// </summary>
	public void SetAutomaticTimeCompressionOnNoOrder(bool isAutomaticallyChangingTimeCompressionOnNoOrder, int timeCompressionToChangeTo) {
		if ((GameManager.Instance as GameManager).PlayerInfo != null) {
			if ((GameManager.Instance as GameManager).PlayerInfo.IsAutomaticallyChangingTimeOnNoOrder != isAutomaticallyChangingTimeCompressionOnNoOrder || (GameManager.Instance as GameManager).PlayerInfo.TimeCompressionOnNoOrder != timeCompressionToChangeTo) {
				GameControlRequest request = OrderFactory.CreateAutomaticTimeCompressionOnNoOrderRequest(isAutomaticallyChangingTimeCompressionOnNoOrder, timeCompressionToChangeTo);
				NetworkManager.Instance.Send(request);
				GameControlRequestSent (request);
			}
		}
	}

	/// <summary>
	/// The signal string is passed through as given; every call sends a request, with no change
	/// check.
	/// </summary>
	public void SendEventTriggerSignal(string signal) {
		GameControlRequest request = OrderFactory.CreateTriggerSignal(signal);
		NetworkManager.Instance.Send(request);
		GameControlRequestSent (request);
	}
}
