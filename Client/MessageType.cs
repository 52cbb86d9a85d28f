/// <summary>
/// Defines the different types of Alerts which determines its basic behaviour.
/// </summary>
public enum MessageType {
	/// <summary>
	/// A new unit or station has been detected.
	/// </summary>
	NewDetection,
	 /// <summary>
	 /// A new detection group has been detected.
	 /// </summary>
	NewGroupDetection,
	/// <summary>
	/// A detected unit or station has left the sensor's detection range.
	/// </summary>
	LostDetection,
	/// <summary>
	/// A detection group has left the sensor's detection range.
	/// </summary>
	LostGroupDetection,
	/// <summary>
	/// Inbound missiles have been detected.
	/// </summary>
	IncomingMissiles,
	/// <summary>
	/// A missile has given out of fuel.
	/// </summary>
	MissileOutOfFuel,
	/// <summary>
	/// A missile targeted at a enemy has missed.
	/// </summary>
	MissileMissed,
	/// <summary>
	/// The last N missiles fired at a target by a single platform have been countered by countermeasures.
	/// </summary>
	MissileSoftKilled,
	/// <summary>
	/// An owned unit has been damaged.
	/// </summary>
	UnitDamaged,
	/// <summary>
	/// An owned unit has been destroyed.
	/// </summary>
	UnitDestroyed,
	/// <summary>
	/// A detected non-owned unit or station has been damaged.
	/// </summary>
	DetectionDamaged,
	/// <summary>
	/// A detected non-owned unit or station has been destroyed.
	/// </summary>
	DetectionDestroyed,
	/// <summary>
	/// An order has been given to unit.
	/// </summary>
	UnitOrderGiven,
	/// <summary>
	/// An order given to a unit has failed.
	/// </summary>
	UnitOrderFailed,
	/// <summary>
	/// A general message about any unit.
	/// </summary>
	UnitMessage,
	/// <summary>
	/// A unit has been destroyed by fire.
	/// </summary>
	UnitDestroyedByFire,
	/// <summary>
	/// A unit has crashed as it ran out of fuel.
	/// </summary>
	UnitCrashedOutOfFuel,
	/// <summary>
	/// A unit has crashed during takeoff.
	/// </summary>
	UnitCrashedOnTakeoff,
	/// <summary>
	/// A unit has crashed during landing.
	/// </summary>
	UnitCrashedOnLanding,
	/// <summary>
	/// Reserved for a later date. Generic System event.
	/// </summary>
	General,
	/// <summary>
	/// A chat message.
	/// </summary>
	Chat,
	/// <summary>
	/// A Game message.
	/// </summary>
	GameMessage,
	/// <summary>
	/// A game error.
	/// </summary>
	GameError,
	/// <summary>
	/// Any other game event.
	/// </summary>
	GenericEvent
};
