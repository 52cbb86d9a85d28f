/*
 * Native enum values for a friend; they cross to native code as int.
 */
public enum EFriendRelationship {
}
