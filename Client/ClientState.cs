/// <summary>
/// Defines the state of the game client, used to determine basic UI interactivity.
/// </summary>
public enum EClientGameState {
	/// <summary>
	/// The game state is not yet defined.
	/// </summary>
	Unknown,

	/// <summary>
	/// The game is in the main menu.
	/// </summary>
	Menu,
	/// <summary>
	/// The game is creating a Single Player game.
	/// </summary>
	CreatingSingleGame,
    /// <summary>
    /// The game is creating a Multiplayer Lobby.
    /// </summary>
	CreatingLobby,
	/// <summary>
	/// The player is already in a Multiplayer Lobby.
	/// </summary>
	InLobby,
	/// <summary>
	/// The game state is searching for an applicable Multiplayer Lobby list.
	/// </summary>
	FindLobby,
	/// <summary>
	/// The player is joining a multiplayer lobby, but has not yet joined it.
	/// </summary>
	JoiningLobby,
	/// <summary>
	/// The game is loading, but has not started yet.
	/// </summary>
	GameLoading,
	/// <summary>
	/// The game has loaded and is now waiting to start the actual game.
	/// </summary>
	WaitingToStartGame,
	/// <summary>
	/// The game is reading the newspaper, but has not yet started.
	/// </summary>
	ReadingNewspaper,
	/// <summary>
	/// The game is displaying a dialog.
	/// </summary>
	Dialog,
    /// <summary>
    /// The game is actively running a game scenario.
    /// </summary>
	GameActive,
	/// <summary>
	/// The game scenario was won.
	/// </summary>
	GameWon,
	/// <summary>
	/// The game scenario was lost.
	/// </summary>
	GameLost,
	/// <summary>
	/// The game scenario is being exited.
	/// </summary>
	GameExiting,
	/// <summary>
	/// The game scenario has been won or lost and the end screen is showing.
	/// </summary>
	EndScreen,
	/// <summary>
	/// The player is looking at the application's credits.
	/// </summary>
	Credits
};

/// <summary>
/// The weapon type in a missile targeting object.
/// </summary>
public enum EWeaponType {
	/// <summary>
	/// The type is not defined.
	/// </summary>
	Undefined,
	/// <summary>
	/// The entity is a missile.
	/// </summary>
	Missile,
	/// <summary>
	/// The entity is a torpedo.
	/// </summary>
	Torpedo,
	/// <summary>
	/// The entity fires cannons.
	/// </summary>
	Cannon,
	/// <summary>
	/// The entity fires gatlings.
	/// </summary>
	Gatling,
	/// <summary>
	/// The entity drops bombs.
	/// </summary>
	Bomb,
	/// <summary>
	/// The entity drops mines.
	/// </summary>
	Mine
}
