/*
 * Wraps the native result of listing a user's subscribed files: an EResult, two counts, and two
 * native arrays holding 64-bit file ids and 32-bit subscribe times. Counts and the result are read
 * and written through SteamMonoPINVOKE on every access. Each array getter wraps the returned
 * pointer without taking ownership and without copying any entries. The record is freed by Dispose
 * or the finalizer only when this wrapper allocated it through the public constructor. After
 * Dispose the handle is zero, so earlier array wrappers must not be used.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageEnumerateUserSubscribedFilesResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageEnumerateUserSubscribedFilesResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageEnumerateUserSubscribedFilesResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageEnumerateUserSubscribedFilesResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageEnumerateUserSubscribedFilesResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageEnumerateUserSubscribedFilesResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageEnumerateUserSubscribedFilesResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  /// <summary>
  /// The count is fetched fresh from native memory every time, with no cache to go stale.
  /// </summary>
  public int m_nResultsReturned { get {
      int ret = SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_set(swigCPtr, value);
    } 
  }

  public int m_nTotalResultCount { get {
      int ret = SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_set(swigCPtr, value);
    } 
  }

  public SWIGTYPE_p_unsigned_long_long m_rgPublishedFileId { get {
      IntPtr cPtr = SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_get(swigCPtr);
      // A zero pointer becomes null. Otherwise a non-owning wrapper is made, so the array memory
      // stays tied to this record's lifetime.
      SWIGTYPE_p_unsigned_long_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long_long(cPtr, false);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_set(swigCPtr, SWIGTYPE_p_unsigned_long_long.getCPtr(value));
    } 
  }

  /// <summary>
  /// Wrapped the same way as m_rgPublishedFileId: null for a zero pointer, otherwise a non-owning
  /// view of 32-bit values with no length attached.
  /// </summary>
  public SWIGTYPE_p_unsigned_int m_rgRTimeSubscribed { get {
      IntPtr cPtr = SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_get(swigCPtr);
      SWIGTYPE_p_unsigned_int ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_int(cPtr, false);
      return ret;
    } 
    set {
      // Stores only the pointer held by the given wrapper into the native field.
      SteamMonoPINVOKE.RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_set(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(value));
    } 
  }

}
