/*
 * Wraps the native result of listing a user's published files: an EResult, two counts and a
 * pointer to an array of 64-bit file ids. Scalar properties call SteamMonoPINVOKE on each access.
 * The array property wraps the native pointer without copying entries. The record itself is owned
 * only when made by the public constructor, and Dispose frees it then, once, under a lock.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageEnumerateUserPublishedFilesResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageEnumerateUserPublishedFilesResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageEnumerateUserPublishedFilesResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageEnumerateUserPublishedFilesResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageEnumerateUserPublishedFilesResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageEnumerateUserPublishedFilesResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageEnumerateUserPublishedFilesResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  /// <summary>
  /// A plain int read on each access. It is kept separate from m_nTotalResultCount below, and each
  /// comes from its own native field.
  /// </summary>
  public int m_nResultsReturned { get {
      int ret = SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_set(swigCPtr, value);
    } 
  }

  public int m_nTotalResultCount { get {
      int ret = SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// Returns null when the native pointer is zero. Otherwise the pointer is wrapped with ownership
  /// false, so disposing that wrapper never frees memory that belongs to this record. No length
  /// travels with the pointer.
  /// </summary>
  public SWIGTYPE_p_unsigned_long_long m_rgPublishedFileId { get {
      IntPtr cPtr = SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_get(swigCPtr);
      // The array wrapper points into this record's memory, so it must not be used after this
      // record is disposed or freed.
      SWIGTYPE_p_unsigned_long_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long_long(cPtr, false);
      return ret;
    } 
    set {
      // The setter stores only the handle taken from the given wrapper. No element data is copied.
      SteamMonoPINVOKE.RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_set(swigCPtr, SWIGTYPE_p_unsigned_long_long.getCPtr(value));
    } 
  }

}
