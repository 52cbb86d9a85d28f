/*
 * Native enum values for peer-to-peer packets; they cross to native code as int.
 */
public enum EP2PSend {
  k_EP2PSendReliable = 2
}
