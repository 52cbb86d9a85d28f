/*
 * Wraps the native result record for an update request, holding a result code and the id of the
 * published file it concerns. Both fields go through P/Invoke on every access, and nothing is
 * cached on the managed side. The wrapper deletes its native record only if it allocated it, and
 * only once, whether through Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageUpdatePublishedFileResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal RemoteStorageUpdatePublishedFileResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageUpdatePublishedFileResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageUpdatePublishedFileResult_t(), true) {
  }

  /// <summary>
  /// Read from native code once, at type initialisation, and shared by every instance of this
  /// result type.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageUpdatePublishedFileResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageUpdatePublishedFileResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageUpdatePublishedFileResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Read live from the native record. Consult m_eResult first, because the shown code attaches no
  /// guarantee to this id when the result code reports a failure.
  /// </summary>
  public ulong m_nPublishedFileId {
    set {
      SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_get(swigCPtr);
      return ret;
    } 
  }
}
