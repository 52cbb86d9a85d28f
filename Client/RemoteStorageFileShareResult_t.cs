/*
 * Wraps the native result of sharing a file: an EResult and a 64-bit file handle, both read and
 * written through SteamMonoPINVOKE on every access. The public constructor allocates an owned
 * record, and the internal constructor borrows one. Dispose frees only owned memory, exactly once,
 * and the finalizer covers callers who never call Dispose.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageFileShareResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteStorageFileShareResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageFileShareResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageFileShareResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageFileShareResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageFileShareResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageFileShareResult_t() {
    Dispose();
  }

  /// <summary>
  /// Virtual, so a subclass can add its own cleanup. The lock and the handle reset make repeated
  /// calls harmless.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageFileShareResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult { get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageFileShareResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageFileShareResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
  }

  /// <summary>
  /// The handle is an opaque ulong copied to and from the native field unchanged.
  /// </summary>
  public ulong m_hFile { get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageFileShareResult_t_m_hFile_get(swigCPtr);
      return ret;
    } 
    set {
      SteamMonoPINVOKE.RemoteStorageFileShareResult_t_m_hFile_set(swigCPtr, value);
    } 
  }

}
