/*
 * Native enum values for the overlay notifications; they cross to native code as int.
 */
public enum ENotificationPosition {
  k_EPositionBottomRight = 3
}
