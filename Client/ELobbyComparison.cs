/*
 * Native enum values for lobby list filters; they cross to native code as int.
 */
public enum ELobbyComparison {
}
