/*
 * Native enum values for a user; they cross to native code as int.
 */
public enum EPersonaState {
}
