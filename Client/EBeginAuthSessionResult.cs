/*
 * Native enum values for BeginAuthSession; they cross to native code as int.
 */
public enum EBeginAuthSessionResult {
  k_EBeginAuthSessionResultOK = 0
}
