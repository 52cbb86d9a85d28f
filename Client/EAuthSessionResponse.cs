/*
 * Native enum values for auth sessions; they cross to native code as int.
 */
public enum EAuthSessionResponse {
  k_EAuthSessionResponseOK = 0
}
