/*
 * Wraps a native policy-response callback struct whose single field is a byte flag, read and
 * written through SteamMonoPINVOKE on the held pointer. The public constructor allocates and owns
 * the struct, which Dispose or the finalizer then deletes once.
 */
using System;
using System.Runtime.InteropServices;

public class GSPolicyResponse_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSPolicyResponse_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSPolicyResponse_t() : this(SteamMonoPINVOKE.new_GSPolicyResponse_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSPolicyResponse_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSPolicyResponse_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSPolicyResponse_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSPolicyResponse_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Kept as a raw byte rather than bool, so every value from 0 to 255 passes through unconverted.
  /// </summary>
  public byte m_bSecure {
    set {
      SteamMonoPINVOKE.GSPolicyResponse_t_m_bSecure_set(swigCPtr, value);
    } 
    get {
      byte ret = SteamMonoPINVOKE.GSPolicyResponse_t_m_bSecure_get(swigCPtr);
      return ret;
    } 
  }

}
