/*
 * Native enum values for Steam calls; they cross to native code as int.
 */
public enum EResult {
  k_EResultOK = 1,
  k_EResultInvalidParam = 8
}
