/*
 * Native enum values for asynchronous calls; they cross to native code as int.
 */
public enum ESteamAPICallFailure {
}
