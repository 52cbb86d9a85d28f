/*
 * Native enum values for a Steam account; they cross to native code as int.
 */
public enum EAccountType {
}
