/*
 * Native enum values for Steam IDs; they cross to native code as int.
 */
public enum EUniverse {
}
