/*
 * Wraps a native IPC failure record whose one field, the failure type, is stored as a raw byte and
 * read or written through native calls. Freeing follows the ownership flag, as in the other event
 * wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class IPCFailure_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IPCFailure_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public IPCFailure_t() : this(SteamMonoPINVOKE.new_IPCFailure_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.IPCFailure_t_k_iCallback_get();

  internal static HandleRef getCPtr(IPCFailure_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IPCFailure_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_IPCFailure_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public byte m_eFailureType {
    set {
      SteamMonoPINVOKE.IPCFailure_t_m_eFailureType_set(swigCPtr, value);
    } 
    get {
      byte ret = SteamMonoPINVOKE.IPCFailure_t_m_eFailureType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Members take the default values 0 and 1, so an m_eFailureType byte of 1 cast to this enum
  /// gives k_EFailurePipeFail.
  /// </summary>
  public enum EFailureType {
    k_EFailureFlushedCallbackQueue,
    k_EFailurePipeFail
  }
}
