/*
 * Plays interface and game-event sounds in response to events raised by the game, order, unit and
 * message managers. Start creates three AudioSources on this GameObject and then subscribes one
 * handler per event, and OnDestroy removes those subscriptions. Each handler maps the event's
 * order type, detection classification, unit kind, message type or game state to one of the Sound
 * fields assigned in the Inspector and plays it on the source for that category. Values that no
 * branch matches produce no sound.
 */
using UnityEngine;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWComms.Entities;

[AddComponentMenu("Manager/GameUI Sound Manager")]
public class GameUISoundManager : MonoBehaviour
{
	#region Inspector Variables

	public Sound PanelMovementPlannerEnabled;
	public Sound PanelBattlePlannerEnabled;
	public Sound PanelSensorsEnabled;
	public Sound PanelFlightDeckEnabled;
	public Sound PanelSpecialOrdersEnabled;
	public Sound PanelFormationEnabled;

	public Sound UnitAirSelected;
	public Sound UnitAirMoveOrder;
	public Sound UnitAirAttackOrder;
	public Sound UnitAirReturnToBaseOrder;
	
	public Sound UnitSurfaceSelected;
	public Sound UnitSurfaceMoveOrder;
	public Sound UnitSurfaceAttackOrder;
	
	public Sound UnitSubmarineSelected;
	public Sound UnitSubmarineMoveOrder;
	public Sound UnitSubmarineAttackOrder;
	
	public Sound UnitLandSelected;
	public Sound UnitLandAttackOrder;

	public Sound UnitOtherSelected;

	public Sound UnitOrderFailed;
	
	public Sound UnitRadarActivation;
	public Sound UnitRadarDeactivation;
	public Sound UnitSonarActivation;
	public Sound UnitSonarDeactivation;
	public Sound UnitSensorDeploy;
	public Sound UnitSensorUndeploy;

	public Sound DetectionSurface;
	public Sound DetectionSubsurface;
	public Sound DetectionAir;
	public Sound DetectionMissile;
	public Sound DetectionOther;

	public Sound GameUnitMessage;
	public Sound GameChatMessage;

	public Sound GameVictoryGeneric;
	public Sound GameVictoryUK;
	public Sound GameVictoryUSA;
	public Sound GameVictoryRussia;

	public Sound GameDefeat;
		
	#endregion
	
	#region Private Variables

	/// <summary>
	/// Sounds are split over three sources by category: panels, chat and end-of-game go to
	/// SourceGUI, detections go to SourceGameEvents, and unit selection, orders, unit messages and
	/// failed orders go to SourceUnits.
	/// </summary>
	private AudioSource SourceGUI;
	private AudioSource SourceGameEvents;
	private AudioSource SourceUnits;

	#endregion

	#region Client Engine Callbacks
	
	/// <summary>
	/// The sources are created before any subscription, so no handler can run while its source is
	/// still null.
	/// </summary>
	private void Start ()
	{
		SourceGUI = gameObject.AddComponent<AudioSource> ();
		SourceGameEvents = gameObject.AddComponent<AudioSource> ();
		SourceUnits = gameObject.AddComponent<AudioSource> ();

		UnitySingleton<GameManager>.Instance.OnGameStateChanged += new GameManager.GameStateHandler (OnGameStateChanged);

		UnitySingleton<OrderManager>.Instance.OnOrderTypeChanged += OnOrderTypeChanged;
		UnitySingleton<OrderManager>.Instance.OnUnitOrderSent += OnUnitOrderSent;

		UnitManager.Instance.OnDetectedUnitAdded += OnDetectedUnitAdded;
		UnitManager.Instance.OnDetectedGroupAdded += OnDetectedGroupAdded;
		UnitManager.Instance.OnUnitSelected += OnUnitSelected;

		UnitySingleton<MessageManager>.Instance.OnMessage += OnMessage;	    
	}
	
	/// <summary>
	/// Each manager may already be gone during teardown, so each unsubscribe is guarded by a check
	/// that the manager instance still exists.
	/// </summary>
	private void OnDestroy ()
	{
		if (UnitySingleton<GameManager>.Instance != null) {
			UnitySingleton<GameManager>.Instance.OnGameStateChanged -= OnGameStateChanged;
		}
		if (UnitySingleton<OrderManager>.Instance != null) {
			UnitySingleton<OrderManager>.Instance.OnOrderTypeChanged -= OnOrderTypeChanged;
			UnitySingleton<OrderManager>.Instance.OnUnitOrderSent -= OnUnitOrderSent;
		}
		if (UnitManager.Instance != null) {
			UnitManager.Instance.OnDetectedUnitAdded -= OnDetectedUnitAdded;
			UnitManager.Instance.OnDetectedGroupAdded -= OnDetectedGroupAdded;
			UnitManager.Instance.OnUnitSelected -= OnUnitSelected;
		}
		if (UnitySingleton<MessageManager>.Instance) {
			UnitySingleton<MessageManager>.Instance.OnMessage -= OnMessage;
		}
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Only the new order type matters. The old one is ignored, and types without a case play
	/// nothing.
	/// </summary>
	private void OnOrderTypeChanged (OrderManager.OrderType oldOrderType, OrderManager.OrderType newOrderType)
	{
		switch (newOrderType) {
		case OrderManager.OrderType.Move:
			PanelMovementPlannerEnabled.Play (SourceGUI);
			break;
		case OrderManager.OrderType.Attack:
			PanelBattlePlannerEnabled.Play (SourceGUI);				
			break;
		case OrderManager.OrderType.Sensors:
			PanelSensorsEnabled.Play (SourceGUI);				
			break;
		case OrderManager.OrderType.Launch:
			PanelFlightDeckEnabled.Play (SourceGUI);				
			break;
		case OrderManager.OrderType.SpecialOrders:
			PanelSpecialOrdersEnabled.Play (SourceGUI);				
			break;
		case OrderManager.OrderType.Formation:
			PanelFormationEnabled.Play (SourceGUI);				
			break;
		}
	}
	
	/// <summary>
	/// Several classifications share one cue. For example, EWR and Immobile use the surface sound,
	/// Decoy and GuidedBomb use the missile sound, and LandInstallation uses the "other" sound.
	/// Classifications not listed are silent.
	/// </summary>
	private void OnDetectedUnitAdded (DetectedUnit detectedUnit)
	{
		switch (detectedUnit.DetectionClassification) {
		case GameConstants.DetectionClassification.SurfaceShip:
		case GameConstants.DetectionClassification.EWR:
		case GameConstants.DetectionClassification.Immobile:
			DetectionSurface.Play (SourceGameEvents);
			break;
		case GameConstants.DetectionClassification.RadarSignatureAircraftFixedWing:
		case GameConstants.DetectionClassification.RadarSignatureAircraftHelicopter:
		case GameConstants.DetectionClassification.RadarSignatureAircraftFixedWingLarge:
			DetectionAir.Play (SourceGameEvents);
			break;
		case GameConstants.DetectionClassification.Decoy:
		case GameConstants.DetectionClassification.MissileSeaskimming:
		case GameConstants.DetectionClassification.GuidedBomb:
			DetectionMissile.Play (SourceGameEvents);
			break;
		case GameConstants.DetectionClassification.SonarSignatureSubmarine:
		case GameConstants.DetectionClassification.SubmarineSub:
			DetectionSubsurface.Play (SourceGameEvents);
			break;
		case GameConstants.DetectionClassification.Torpedo:
		case GameConstants.DetectionClassification.Sonobuoy:
		case GameConstants.DetectionClassification.LandInstallation:
			DetectionOther.Play (SourceGameEvents);
			break;
		}
	}
	
	/// <summary>
	/// A group is announced once, using its main unit's classification rather than one sound per
	/// member. A group with no main unit plays nothing.
	/// </summary>
	private void OnDetectedGroupAdded (DetectedGroup detectedGroup)
	{
		if (detectedGroup.MainUnit != null) {
			OnDetectedUnitAdded (detectedGroup.MainUnit);
		}
	}
	
	/// <summary>
	/// The checks run in this order, so a unit whose flags match more than one kind gets the sound
	/// of the first match. A unit that matches none gets UnitOtherSelected.
	/// </summary>
	private void OnUnitSelected (BaseUnit unit)
	{
		if (unit.IsAircraft) {
			UnitAirSelected.Play (SourceUnits);
		} else if (unit.IsSurfaceShip) {
			UnitSurfaceSelected.Play (SourceUnits);
		} else if (unit.IsSubmarine) {
			UnitSubmarineSelected.Play (SourceUnits);
		} else if (unit.IsLandInstallation) {
			UnitLandSelected.Play (SourceUnits);
		} else {
			UnitOtherSelected.Play (SourceUnits);
		}
	}
	
	/// <summary>
	/// Move orders have no sound for land installations. Both Move and Attack orders are silent for
	/// units that match none of the checked kinds.
	/// </summary>
	private void OnUnitOrderSent (UnitOrder order, BaseUnit unit)
	{
		switch (order.UnitOrderType) {
		case GameConstants.UnitOrderType.Move:
			if (unit.IsAircraft) {
				UnitAirMoveOrder.Play (SourceUnits);
			} else if (unit.IsSurfaceShip) {
				UnitSurfaceMoveOrder.Play (SourceUnits);
			} else if (unit.IsSubmarine) {
				UnitSubmarineMoveOrder.Play (SourceUnits);
			}
			break;	
		case GameConstants.UnitOrderType.Attack:
			if (unit.IsAircraft) {
				UnitAirAttackOrder.Play (SourceUnits);
			} else if (unit.IsSurfaceShip) {
				UnitSurfaceAttackOrder.Play (SourceUnits);
			} else if (unit.IsSubmarine) {
				UnitSubmarineAttackOrder.Play (SourceUnits);
			} else if (unit.IsLandInstallation) {
				UnitLandAttackOrder.Play (SourceUnits);
			}
			break;
		case GameConstants.UnitOrderType.Sensor:
			// For sensor orders, order.Id selects the player's unit and order.SecondId selects the
			// sensor on it. IsParameter true means the sensor is being switched on.
			Unit playerUnit = UnitManager.Instance.GetPlayerUnit (order.Id);
			Sensor sensor = playerUnit.GetSensor (order.SecondId);
			if (order.IsParameter) {
				// Any sensor that is not sonar gets the radar cue.
				if (sensor.IsSonar) {
					UnitSonarActivation.Play (SourceUnits);
				} else {
					UnitRadarActivation.Play (SourceUnits);
				}
			} else {
				if (sensor.IsSonar) {
					UnitSonarDeactivation.Play (SourceUnits);
				} else {
					UnitRadarDeactivation.Play (SourceUnits);
				}
			}
			break;
		case GameConstants.UnitOrderType.ReadyStatus:
			// For ready-status orders, IsParameter true plays the deploy cue and false plays the
			// undeploy cue.
			if (order.IsParameter) {
				UnitSensorDeploy.Play (SourceUnits);
			} else {
				UnitSensorUndeploy.Play (SourceUnits);
			}
			break;
		case GameConstants.UnitOrderType.ReturnToFriendlyBase:
			// This sound plays whatever the unit type is.
			UnitAirReturnToBaseOrder.Play (SourceUnits);
			break;
		}
	}
	
	private void OnMessage (Message msg)
	{
		// Chat uses the GUI source, while unit messages and failed orders share the unit source
		// with selection and order sounds. Other message types are silent.
		switch (msg.Type) {
		case MessageType.Chat:
			GameChatMessage.Play (SourceGUI);
			break;
		case MessageType.UnitMessage:
			GameUnitMessage.Play (SourceUnits);
			break;
		case MessageType.UnitOrderFailed:
			UnitOrderFailed.Play (SourceUnits);
			break;
		}
	}

	private void OnGameStateChanged (EClientGameState newState)
	{
		switch (newState)
        {
            case EClientGameState.GameWon:
                // Upper-casing the id makes the comparison case-insensitive, so "us" matches "US".
                string playerCountryId = UnitySingleton<GameManager>.Instance.PlayerCountryId.ToUpper();
                // A country cue is used only when its Sound has clips. For example, an id of "ru"
                // with an empty GameVictoryRussia falls through the remaining checks to
                // GameVictoryGeneric, and so does any id other than US, RU or UK.
                if (playerCountryId == "US" && GameVictoryUSA.HasAnyClips())
                {
                    GameVictoryUSA.Play(SourceGUI);
                }
                else if (playerCountryId == "RU" && GameVictoryRussia.HasAnyClips())
                {
                    GameVictoryRussia.Play(SourceGUI);
                }
                else if (playerCountryId == "UK" && GameVictoryUK.HasAnyClips())
                {
                    GameVictoryUK.Play(SourceGUI);
                }
                else
                {
                    GameVictoryGeneric.Play(SourceGUI);
                }
				break;
		// Defeat has a single cue, whatever the player's country.
		case EClientGameState.GameLost:
			GameDefeat.Play (SourceGUI);
			break;
		}
	}

	#endregion
}
