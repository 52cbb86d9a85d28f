/*
 * Wraps a native struct holding the state of a peer-to-peer session. The wrapper only passes its pointer to native code,
 * which reads or fills the struct in place.
 */
using System;
using System.Runtime.InteropServices;

public class P2PSessionState_t {
  private HandleRef swigCPtr;

  internal P2PSessionState_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(P2PSessionState_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}
