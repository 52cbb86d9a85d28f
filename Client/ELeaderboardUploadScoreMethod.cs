/*
 * Native enum values for leaderboard uploads; they cross to native code as int.
 */
public enum ELeaderboardUploadScoreMethod {
}
