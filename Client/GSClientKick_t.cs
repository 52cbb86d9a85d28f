/*
 * Wraps a native client-kick callback struct holding the kicked user's ID and a deny reason. It
 * follows the same owned-or-borrowed pointer lifetime as the other callback wrappers: public
 * construction allocates and owns the struct, and internal construction wraps an existing pointer.
 */
using System;
using System.Runtime.InteropServices;

public class GSClientKick_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSClientKick_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSClientKick_t() : this(SteamMonoPINVOKE.new_GSClientKick_t(), true) {
  }

  /// <summary>
  /// Read once from native code when the type is first initialized, then fixed for the process.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.GSClientKick_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSClientKick_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSClientKick_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSClientKick_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_SteamID {
    set {
      SteamMonoPINVOKE.GSClientKick_t_m_SteamID_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GSClientKick_t_m_SteamID_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public EDenyReason m_eDenyReason {
    set {
      // The enum is passed to native code as its underlying int value.
      SteamMonoPINVOKE.GSClientKick_t_m_eDenyReason_set(swigCPtr, (int)value);
    } 
    get {
      EDenyReason ret = (EDenyReason)SteamMonoPINVOKE.GSClientKick_t_m_eDenyReason_get(swigCPtr);
      return ret;
    } 
  }

}
