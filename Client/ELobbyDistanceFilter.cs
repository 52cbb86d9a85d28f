/*
 * Native enum values for lobby list searches; they cross to native code as int.
 */
public enum ELobbyDistanceFilter {
}
