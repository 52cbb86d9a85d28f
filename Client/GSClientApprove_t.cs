/*
 * Wraps a native client-approval callback struct so managed code can read and write its one user
 * ID field. Instances either own a struct made by the public constructor or wrap one passed to the
 * internal constructor. Dispose, also run by the finalizer, deletes only owned memory. k_iCallback
 * exposes the native callback identifier.
 */
using System;
using System.Runtime.InteropServices;

public class GSClientApprove_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSClientApprove_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSClientApprove_t() : this(SteamMonoPINVOKE.new_GSClientApprove_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSClientApprove_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSClientApprove_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSClientApprove_t() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before the delete call, so a repeated or concurrent call under
  /// the lock cannot delete the struct twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSClientApprove_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_SteamID {
    set {
      SteamMonoPINVOKE.GSClientApprove_t_m_SteamID_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GSClientApprove_t_m_SteamID_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

}
