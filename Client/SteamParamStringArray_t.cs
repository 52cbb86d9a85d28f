/*
 * Wraps a native struct holding an array of native strings. The wrapper only passes its pointer to native code,
 * which reads or fills the struct in place.
 */
using System;
using System.Runtime.InteropServices;

public class SteamParamStringArray_t {
  private HandleRef swigCPtr;

  internal SteamParamStringArray_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SteamParamStringArray_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}
