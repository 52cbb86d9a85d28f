/*
 * Native enum values for leaderboard downloads; they cross to native code as int.
 */
public enum ELeaderboardDataRequest {
}
