/*
 * Wraps a native struct holding the game a friend is playing. The wrapper only passes its pointer to native code,
 * which reads or fills the struct in place.
 */
using System;
using System.Runtime.InteropServices;

public class FriendGameInfo_t {
  private HandleRef swigCPtr;

  internal FriendGameInfo_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FriendGameInfo_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}
