/*
 * Native enum values for networking sockets; they cross to native code as int.
 */
public enum ESNetSocketConnectionType {
}
