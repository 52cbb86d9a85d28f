/*
 * Wraps a native IP-country event record that exposes no fields. It serves only to provide the
 * event's callback ID and to own or borrow native memory, which Dispose frees when owned.
 */
using System;
using System.Runtime.InteropServices;

public class IPCountry_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IPCountry_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public IPCountry_t() : this(SteamMonoPINVOKE.new_IPCountry_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.IPCountry_t_k_iCallback_get();

  internal static HandleRef getCPtr(IPCountry_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IPCountry_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only owned memory is deleted; a borrowed pointer is just forgotten.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_IPCountry_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}
