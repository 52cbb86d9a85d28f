/*
 * Wraps the native result record for a subscribe request, which holds only a result code. The code
 * is read and written through P/Invoke on every access. Disposal frees the native record once, and
 * only when this wrapper allocated it.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageSubscribePublishedFileResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal RemoteStorageSubscribePublishedFileResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageSubscribePublishedFileResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageSubscribePublishedFileResult_t(), true) {
  }

  /// <summary>
  /// Fetched from native code once, at type initialisation, and shared by all instances.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageSubscribePublishedFileResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageSubscribePublishedFileResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageSubscribePublishedFileResult_t() {
    Dispose();
  }

  /// <summary>
  /// The lock plus the zeroed handle make repeated calls, or a race with the finalizer, delete the
  /// record at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageSubscribePublishedFileResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.RemoteStorageSubscribePublishedFileResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageSubscribePublishedFileResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }
}
