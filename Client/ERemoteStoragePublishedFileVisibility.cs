/*
 * Native enum values for published files; they cross to native code as int.
 */
public enum ERemoteStoragePublishedFileVisibility {
}
