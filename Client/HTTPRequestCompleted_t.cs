/*
 * Wraps a native HTTP-request-completed record holding a request handle, a caller context value, a
 * success flag and a status code, each read or written through a native call. The status code is
 * itself a native pointer wrapped in its own object. Its accessors rethrow any exception the
 * native side queued during the call. Freeing follows the same ownership rule as the other event
 * records.
 */
using System;
using System.Runtime.InteropServices;

public class HTTPRequestCompleted_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal HTTPRequestCompleted_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public HTTPRequestCompleted_t() : this(SteamMonoPINVOKE.new_HTTPRequestCompleted_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.HTTPRequestCompleted_t_k_iCallback_get();

  internal static HandleRef getCPtr(HTTPRequestCompleted_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HTTPRequestCompleted_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_HTTPRequestCompleted_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint m_hRequest {
    set {
      SteamMonoPINVOKE.HTTPRequestCompleted_t_m_hRequest_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.HTTPRequestCompleted_t_m_hRequest_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_ulContextValue {
    set {
      SteamMonoPINVOKE.HTTPRequestCompleted_t_m_ulContextValue_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.HTTPRequestCompleted_t_m_ulContextValue_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bRequestSuccessful {
    set {
      SteamMonoPINVOKE.HTTPRequestCompleted_t_m_bRequestSuccessful_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.HTTPRequestCompleted_t_m_bRequestSuccessful_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_EHTTPStatusCode m_eStatusCode {
    set {
      SteamMonoPINVOKE.HTTPRequestCompleted_t_m_eStatusCode_set(swigCPtr, SWIGTYPE_p_EHTTPStatusCode.getCPtr(value));
      // Checked right after the native write, so a queued native error surfaces as a managed
      // exception from the setter.
      if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The returned wrapper is created owning its pointer, so each get yields a separate object
      // that frees its own native memory when disposed.
      SWIGTYPE_p_EHTTPStatusCode ret = new SWIGTYPE_p_EHTTPStatusCode(SteamMonoPINVOKE.HTTPRequestCompleted_t_m_eStatusCode_get(swigCPtr), true);
      if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
