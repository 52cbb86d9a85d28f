/*
 * Wraps the native record that reports a sync status check: an app id and an EResult. Each
 * accessor calls SteamMonoPINVOKE with the stored handle. Memory made by the public constructor is
 * owned and freed once by Dispose or the finalizer. Memory handed to the internal constructor is
 * only borrowed.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageAppSyncStatusCheck_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageAppSyncStatusCheck_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // The HandleRef ties this wrapper to the pointer, so the garbage collector keeps the object
    // alive for the length of each native call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageAppSyncStatusCheck_t() : this(SteamMonoPINVOKE.new_RemoteStorageAppSyncStatusCheck_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageAppSyncStatusCheck_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageAppSyncStatusCheck_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageAppSyncStatusCheck_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageAppSyncStatusCheck_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageAppSyncStatusCheck_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncStatusCheck_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  public EResult m_eResult { get {
      // The native int is cast straight to EResult, so a value with no named member still comes
      // back without an error.
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageAppSyncStatusCheck_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncStatusCheck_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

}
