/*
 * Wraps the native record for a finished server-side sync: an app id, an EResult and an upload
 * count, each fetched or stored through SteamMonoPINVOKE on every access. A wrapper built by the
 * public constructor owns its record and frees it once, in Dispose or the finalizer. A wrapper
 * built internally from an existing pointer only drops its handle on Dispose and leaves the memory
 * alone.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageAppSyncedServer_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageAppSyncedServer_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageAppSyncedServer_t() : this(SteamMonoPINVOKE.new_RemoteStorageAppSyncedServer_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageAppSyncedServer_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageAppSyncedServer_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes the native record. A borrowed one skips the delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageAppSyncedServer_t(swigCPtr);
        }
        // Zeroing the handle makes any later Dispose skip this whole block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  public int m_unNumUploads { get {
      int ret = SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_unNumUploads_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedServer_t_m_unNumUploads_set(swigCPtr, value);
    } 
  }

}
