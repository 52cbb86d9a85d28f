/*
 * Wraps a native sync-progress record so managed code can read and write its fields. Every getter
 * and setter calls SteamMonoPINVOKE with the stored handle, so nothing is cached and each read
 * shows the native memory at that moment. The public constructor allocates that memory and owns
 * it. The internal constructor borrows a pointer and never frees it. Dispose, also reached from
 * the finalizer, locks the object, frees the memory at most once and then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageAppSyncProgress_t : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must free the native record. It is cleared before the delete call,
  /// so a repeated Dispose cannot free the record twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal RemoteStorageAppSyncProgress_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageAppSyncProgress_t() : this(SteamMonoPINVOKE.new_RemoteStorageAppSyncProgress_t(), true) {
  }

  /// <summary>
  /// Read once from the native side when the type is initialized.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageAppSyncProgress_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageAppSyncProgress_t() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on this keeps an explicit Dispose and the finalizer from running the free-and-clear
    // steps at the same time.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageAppSyncProgress_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public string m_rgchCurrentFile { get {
      string ret = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_set(swigCPtr, value);
    } 
  }

  public uint m_nAppID { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_nAppID_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_nAppID_set(swigCPtr, value);
    } 
  }

  public uint m_uBytesTransferredThisChunk { get {
      uint ret = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_set(swigCPtr, value);
    } 
  }

  public double m_dAppPercentComplete { get {
      double ret = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_set(swigCPtr, value);
    } 
  }

  public bool m_bUploading { get {
      bool ret = SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_bUploading_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageAppSyncProgress_t_m_bUploading_set(swigCPtr, value);
    } 
  }

}
