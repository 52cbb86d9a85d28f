/*
 * Native enum values for a game server; they cross to native code as int.
 */
public enum EServerMode {
  eServerModeAuthenticationAndSecure = 3
}
