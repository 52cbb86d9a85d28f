/*
 * Wraps a native struct holding one leaderboard entry. The wrapper only passes its pointer to native code,
 * which reads or fills the struct in place.
 */
using System;
using System.Runtime.InteropServices;

public class LeaderboardEntry_t {
  private HandleRef swigCPtr;

  internal LeaderboardEntry_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LeaderboardEntry_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}
