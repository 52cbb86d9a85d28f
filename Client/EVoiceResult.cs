/*
 * Native enum values for voice calls; they cross to native code as int.
 */
public enum EVoiceResult {
}
