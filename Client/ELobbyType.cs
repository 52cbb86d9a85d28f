/*
 * Native enum values for lobbies; they cross to native code as int.
 */
public enum ELobbyType {
  k_ELobbyTypePublic = 2
}
