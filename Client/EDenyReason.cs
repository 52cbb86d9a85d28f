/*
 * Native enum values for a game server denying a client; they cross to native code as int.
 */
public enum EDenyReason {
}
