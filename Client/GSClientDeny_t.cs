/*
 * Wraps a native client-denial callback struct, exposing the denied user's ID, a deny reason and
 * optional text. Each accessor calls into SteamMonoPINVOKE with the held pointer. The ownership
 * flag set at construction decides whether Dispose, run directly or by the finalizer, deletes the
 * native struct.
 */
using System;
using System.Runtime.InteropServices;

public class GSClientDeny_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSClientDeny_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSClientDeny_t() : this(SteamMonoPINVOKE.new_GSClientDeny_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSClientDeny_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSClientDeny_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSClientDeny_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSClientDeny_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_SteamID {
    set {
      SteamMonoPINVOKE.GSClientDeny_t_m_SteamID_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GSClientDeny_t_m_SteamID_get(swigCPtr);
      // A zero native pointer becomes null. Otherwise the returned wrapper gets false as its
      // second argument, the same flag that marks a non-owning wrapper in this class's
      // constructor.
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public EDenyReason m_eDenyReason {
    set {
      SteamMonoPINVOKE.GSClientDeny_t_m_eDenyReason_set(swigCPtr, (int)value);
    } 
    get {
      // The native int is cast straight to EDenyReason, so a value with no named member comes back
      // as that bare number rather than failing.
      EDenyReason ret = (EDenyReason)SteamMonoPINVOKE.GSClientDeny_t_m_eDenyReason_get(swigCPtr);
      return ret;
    } 
  }

  public string m_rgchOptionalText {
    set {
      SteamMonoPINVOKE.GSClientDeny_t_m_rgchOptionalText_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.GSClientDeny_t_m_rgchOptionalText_get(swigCPtr);
      return ret;
    } 
  }

}
