/// <summary>
/// All of the currently used achievements.
/// </summary>
public enum AchievementID {
	/// <summary>
	/// The mission totorial 1.
	/// </summary>
    ACH_TUTORIAL1_WIN,
	/// <summary>
	/// The mission totorial 2.
	/// </summary>
    ACH_TUTORIAL2_WIN,
	/// <summary>
	/// The mission tutorial 2 second objective.
	/// </summary>
    ACH_TUTORIAL2_SINK_SUB,
	/// <summary>
	/// The mission totorial 3.
	/// </summary>
    ACH_TUTORIAL3_WIN,
	/// <summary>
	/// The mission tutorial 3 second objective.
	/// </summary>
    ACH_TUTORIAL3_WIN_NO_LOSS,
	/// <summary>
	/// The D1 M1 mission Normal.
	/// </summary>
    ACH_C01S01_WIN_FEW_LOSS,
	/// <summary>
	/// The D1 M1 mission Easy.
	/// </summary>
    ACH_C01S01_WIN,
	/// <summary>
	/// The D1 M1 mission Hard.
	/// </summary>
    ACH_C01S01_WIN_HARD_NO_LOSS,
	/// <summary>
	/// The D1 M2 mission.
	/// </summary>
    ACH_C01S02_WIN,
	/// <summary>
	/// The D1 M2 mission second objective.
	/// </summary>
    ACH_C01S02_WIN_NO_LOSS,
	/// <summary>
	/// The D1 M3 mission.
	/// </summary>
    ACH_C01S03_WIN,
	/// <summary>
	/// The D1 M4 mission Hard.
	/// </summary>
    ACH_C01S04_WIN_HARD,
	/// <summary>
	/// The D1 M4 mission second objective.
	/// </summary>
    ACH_C01S04_WIN_NO_LOSS,
	/// <summary>
	/// The D1 M5 mission Hard.
	/// </summary>
    ACH_C01S05_WIN_HARD,
    /// <summary>
    /// The D1 M6 mission.
    /// </summary>
    ACH_C01S06_WIN,
    /// <summary>
    /// The D1 M6 mission second objective.
    /// </summary>
    ACH_C01S06_WIN_SHOOT_DOWN_AIR,
    /// <summary>
    /// The D1 M7 mission.
    /// </summary>
    ACH_C01S07_WIN,
    /// <summary>
    /// The D1 M8 mission.
    /// </summary>
    ACH_C01S08_WIN,
    /// <summary>
    /// The D1 M9 mission.
    /// </summary>
    ACH_C01S09_WIN,
    /// <summary>
    /// The D1 M10 mission.
    /// </summary>
    ACH_C01S10_WIN,
    /// <summary>
    /// The D1 M11 mission.
    /// </summary>
    ACH_C01S11_WIN,
    /// <summary>
    /// The D1 M12 mission.
    /// </summary>
    ACH_C01S12_WIN,
    /// <summary>
    /// The D1 M12 mission Hard.
    /// </summary>
    ACH_C01S12_WIN_HARD,
    /// <summary>
    /// The D2 M1 mission.
    /// </summary>
    ACH_C02S01_WIN,
    /// <summary>
    /// The D2 M2 mission.
    /// </summary>
    ACH_C02S02_WIN,
	/// <summary>
	/// The D2 M3 mission Hard.
	/// </summary>
    ACH_C02S03_WIN_HARD,
    /// <summary>
    /// The D2 M4 mission.
    /// </summary>
    ACH_C02S04_WIN,
	/// <summary>
	/// The D2 M4 mission second objective.
	/// </summary>
	ACH_C02S04_WIN_HARD_NO_LOSS,
	/// <summary>
	/// The D2 M5 mission.
	/// </summary>
    ACH_C02S05_WIN,
    /// <summary>
    /// The D2 M6 mission Easy.
    /// </summary>
    ACH_C02S06_WIN,
    /// <summary>
    /// The D2 M6 mission Hard.
    /// </summary>
    ACH_C02S06_WIN_HARD,
    /// <summary>
    /// The D2 M7 mission.
    /// </summary>
    ACH_C02S07_WIN,
    /// <summary>
    /// The D2 M8 mission.
    /// </summary>
    ACH_C02S08_WIN,
    /// <summary>
    /// The D2 M9 mission.
    /// </summary>
    ACH_C02S09_WIN,
    /// <summary>
    /// The D2 M10 mission Hard.
    /// </summary>
    ACH_C02S10_WIN_HARD,
    /// <summary>
    /// The D2 M11 mission.
    /// </summary>
    ACH_C02S11_WIN,
    /// <summary>
    /// The D2 M11 mission Hard.
    /// </summary>
    ACH_C02S11_WIN_HARD,
    /// <summary>
    /// Play 1 multiplayer game.
    /// </summary>
	ACH_MP_PLAYED_1,
	/// <summary>
	/// Play 5 multiplayer games.
	/// </summary>
    ACH_MP_PLAYED_5,
    /// <summary>
    /// Play 10 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_10,
    /// <summary>
    /// Play 20 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_20,
    /// <summary>
    /// Play 50 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_50,
    /// <summary>
    /// Play 100 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_100,
    /// <summary>
    /// Play 200 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_200,
    /// <summary>
    /// Play 500 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_500,
    /// <summary>
    /// Play 1000 multiplayer games.
    /// </summary>
    ACH_MP_PLAYED_1000,
    /// <summary>
    /// Win 1 multiplayer game.
    /// </summary>
    ACH_MP_WIN_1,
    /// <summary>
    /// Win 10 multiplayer games.
    /// </summary>
    ACH_MP_WIN_10,
    /// <summary>
    /// Win 20 multiplayer games.
    /// </summary>
    ACH_MP_WIN_20,
    /// <summary>
    /// Win 50 multiplayer games.
    /// </summary>
    ACH_MP_WIN_50,
    /// <summary>
    /// Win 100 multiplayer games.
    /// </summary>
    ACH_MP_WIN_100
}; // A list of all the Achievements
