/// <summary>
/// Defines the Map's brightness.
/// </summary>
public enum Brightness { 
	/// <summary>
	/// Typically used when there is a foggy or overcast day, the weather of the area is gloomier.
	/// </summary>
	Fog,
    /// <summary>
    /// Used on normal days with good weather. The radar also shows the units in their true brightness.
    /// </summary>
	Normal,
    /// <summary>
    /// No brightness setting is applied.
    /// </summary>
	None
};

/// <summary>
/// A line's editing type.
/// </summary>
public enum LineType {
	/// <summary>
	/// Represents the line as a curve.
	/// </summary>
    Continuous,
	/// <summary>
	/// Represents the line as multiple points connected by straight lines.
	/// </summary>
    Discrete
};

/// <summary>
/// Defines the available Visibility types for lines.
/// </summary>
public enum Visibility {
	/// <summary>
	/// The line is only visible when selected.
	/// </summary>
	Dynamic,
    /// <summary>
    /// The line stays static overtime after it is created.
    /// </summary>
	Static,
    /// <summary>
    /// The the line is always visible.
    /// </summary>
	Always,
    /// <summary>
    /// The line is visible as long as none of the player's objects are selected.
    /// </summary>
	NotControlled,
    /// <summary>
    /// The line is not visible at all.
    /// </summary>
	None
};

/// <summary>
/// Defines the available modes for joining multiplayer games.
/// </summary>
public enum Joins {
    /// <summary>
    /// Only use in combination with Takes.Open or Takes.Closed.
    /// </summary>
	Fill,
    /// <summary>
    /// Ignore the Takes setting.
    /// </summary>
    Open,
    /// <summary>
    /// Disable joining.
    /// </summary>
	None
};

/// <summary>
/// Defines the available cursors.
/// </summary>
public enum MouseCursorId {
    Invalid = -1,
    Default,
    MoveAction,
    AttackAction,
    LaunchAction,
    DropMineAction,
    DropMinefieldAction,
    DropSonobuoyAction,
    JammingAction,
    Identify,
    Stop,
    None
};

/// <summary>
/// Defines the available Range Layers.
/// Enables Units of the selected Range Layer to both acquire and to be acquired.
/// </summary>
public enum RangeLayers {
	All,
	Air,
	Surface,
	Land,
	Submarine,
	None
};

/// <summary>
/// Defines the available sizes for Satellite Icons
/// </summary>
public enum SatIconSize {
	Normal,
	Large
};
