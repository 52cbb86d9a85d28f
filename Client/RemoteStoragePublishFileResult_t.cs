/*
 * Wraps the native result record for a publish request, holding a result code and the published
 * file's id. Both are read and written through P/Invoke on each access. Ownership and disposal
 * work as in the other result wrappers: memory is freed once, and only when this instance
 * allocated it.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStoragePublishFileResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal RemoteStoragePublishFileResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStoragePublishFileResult_t() : this(SteamMonoPINVOKE.new_RemoteStoragePublishFileResult_t(), true) {
  }

  /// <summary>
  /// Loaded from native code once per type and shared by every instance, so it can be compared
  /// against incoming callback ids.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStoragePublishFileResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStoragePublishFileResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStoragePublishFileResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStoragePublishFileResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.RemoteStoragePublishFileResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStoragePublishFileResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Read from the native record on each access. Check m_eResult before relying on this id.
  /// </summary>
  public ulong m_nPublishedFileId {
    set {
      SteamMonoPINVOKE.RemoteStoragePublishFileResult_t_m_nPublishedFileId_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStoragePublishFileResult_t_m_nPublishedFileId_get(swigCPtr);
      return ret;
    } 
  }
}
