/*
 * Native enum values for leaderboard scores; they cross to native code as int.
 */
public enum ELeaderboardDisplayType {
}
