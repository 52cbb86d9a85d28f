/*
 * Native enum values for licence queries; they cross to native code as int.
 */
public enum EUserHasLicenseForAppResult {
}
