/*
 * Wraps the native result of a user-content download: an EResult, a file handle, an app id, a byte
 * size, a file name and an owner id. Every property calls SteamMonoPINVOKE with the stored handle,
 * so values are never held on the managed side. The public constructor allocates and owns the
 * record. The internal constructor wraps a pointer without taking ownership. Dispose frees owned
 * memory once and zeroes the handle, and the finalizer calls Dispose if the caller never does.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageDownloadUGCResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageDownloadUGCResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageDownloadUGCResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageDownloadUGCResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageDownloadUGCResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageDownloadUGCResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageDownloadUGCResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  /// <summary>
  /// The file handle is passed through as an opaque ulong and is not interpreted here.
  /// </summary>
  public ulong m_hFile { get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_hFile_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_hFile_set(swigCPtr, value);
    } 
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// The size is a signed int, so any value above int.MaxValue on the native side cannot be shown
  /// as a positive number here.
  /// </summary>
  public int m_nSizeInBytes { get {
      int ret = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// No managed copy of the name is kept, so every get calls into native code again. Every set
  /// hands the new string to SteamMonoPINVOKE for the native record.
  /// </summary>
  public string m_pchFileName { get {
      string ret = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_pchFileName_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_pchFileName_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// The owner id is exposed as a raw ulong rather than a typed id.
  /// </summary>
  public ulong m_ulSteamIDOwner { get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_set(swigCPtr, value);
    } 
  }

}
