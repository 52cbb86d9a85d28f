/*
 * Wraps the native conflict-resolution record, which holds an app id and an EResult. The
 * properties forward each get and set to SteamMonoPINVOKE using the stored handle. Dispose frees
 * the record only if this wrapper allocated it, and the ownership flag and handle are cleared so a
 * second call does nothing.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageConflictResolution_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageConflictResolution_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Allocates a fresh native record and marks it as owned, so this wrapper is responsible for
  /// freeing it.
  /// </summary>
  public RemoteStorageConflictResolution_t() : this(SteamMonoPINVOKE.new_RemoteStorageConflictResolution_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageConflictResolution_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageConflictResolution_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageConflictResolution_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageConflictResolution_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageConflictResolution_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageConflictResolution_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageConflictResolution_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      // The enum is written to the native record as its underlying int.
      SteamMonoPINVOKE.RemoteStorageConflictResolution_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

}
