/*
 * Native enum values for leaderboards; they cross to native code as int.
 */
public enum ELeaderboardSortMethod {
}
