/*
 * Wraps the native result of deleting a published file: an EResult and the 64-bit id of the file
 * concerned. Both properties go to native memory through SteamMonoPINVOKE on each access. Dispose
 * frees the record only when this wrapper allocated it. The lock, the cleared ownership flag and
 * the zeroed handle together make repeated or concurrent Dispose calls free it at most once.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageDeletePublishedFileResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageDeletePublishedFileResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Owns the record it allocates. Instances built from a callback pointer through the internal
  /// constructor do not.
  /// </summary>
  public RemoteStorageDeletePublishedFileResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageDeletePublishedFileResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageDeletePublishedFileResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageDeletePublishedFileResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageDeletePublishedFileResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageDeletePublishedFileResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageDeletePublishedFileResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDeletePublishedFileResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  /// <summary>
  /// The published-file id travels as a raw ulong, with no range check or conversion.
  /// </summary>
  public ulong m_nPublishedFileId { get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_set(swigCPtr, value);
    } 
  }

}
