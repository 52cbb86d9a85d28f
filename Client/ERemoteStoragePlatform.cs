/*
 * Native enum values for remote storage files; they cross to native code as int.
 */
public enum ERemoteStoragePlatform {
}
