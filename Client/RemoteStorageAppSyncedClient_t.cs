/*
 * Wraps the native record for a finished client-side sync: an app id, an EResult and a download
 * count. Each is read or written through SteamMonoPINVOKE on every access, with no managed copy.
 * Ownership follows the constructor used: the public one allocates and owns the record, the
 * internal one borrows a pointer it will not free. Use the properties before Dispose, because
 * Dispose zeroes the handle they pass on.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageAppSyncedClient_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageAppSyncedClient_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageAppSyncedClient_t() : this(SteamMonoPINVOKE.new_RemoteStorageAppSyncedClient_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_k_iCallback_get();

  /// <summary>
  /// Returns a zero handle for null, so native calls that take this record can be given null
  /// without a managed exception.
  /// </summary>
  internal static HandleRef getCPtr(RemoteStorageAppSyncedClient_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageAppSyncedClient_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageAppSyncedClient_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not anything was freed, so the finalizer is skipped once Dispose has been
      // called.
      GC.SuppressFinalize(this);
    }
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  public int m_unNumDownloads { get {
      int ret = SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_unNumDownloads_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncedClient_t_m_unNumDownloads_set(swigCPtr, value);
    } 
  }

}
