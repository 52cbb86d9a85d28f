/*
 * Wraps one native result record that reports the outcome of a published-file details lookup. The
 * record carries the file's id, the two app ids, title, description, file and preview handles,
 * owner, two timestamps, visibility, ban flag, tags, a tags-truncated flag and a file name. Every
 * property reads or writes the native record through a P/Invoke call on each access, and nothing
 * is cached on the managed side. The instance either allocates and owns its native record or
 * borrows one. Dispose or the finalizer frees the record only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageGetPublishedFileDetailsResult_t : IDisposable {
  /// <summary>
  /// Native address of the record. HandleRef keeps this wrapper from being collected while a native
  /// call using the address is still running. It is reset to a zero handle by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must free the native record. The internal constructor lets a
  /// caller wrap memory owned elsewhere by passing false.
  /// </summary>
  protected bool swigCMemOwn;
  internal RemoteStorageGetPublishedFileDetailsResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Allocates a fresh native record and takes ownership of it, so Dispose or the finalizer will
  /// delete it.
  /// </summary>
  public RemoteStorageGetPublishedFileDetailsResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageGetPublishedFileDetailsResult_t(), true) {
  }

  /// <summary>
  /// Read from native code once, when the class is first initialised, and shared by every instance;
  /// it identifies this result type among callbacks.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_k_iCallback_get();

  /// <summary>
  /// Hands native calls a zero pointer for a null wrapper instead of throwing on the null
  /// reference.
  /// </summary>
  internal static HandleRef getCPtr(RemoteStorageGetPublishedFileDetailsResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~RemoteStorageGetPublishedFileDetailsResult_t() {
    Dispose();
  }

  /// <summary>
  /// Calling this more than once is harmless, because the first call zeroes the handle and later
  /// calls skip the delete. The owner flag is cleared before the delete, and the lock is held
  /// throughout. Together these keep an explicit Dispose and the finalizer from freeing the same
  /// record twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageGetPublishedFileDetailsResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum crosses the boundary as an int and is cast back without a range check. A code with no
  /// matching member therefore comes back as an unnamed EResult value rather than throwing.
  /// </summary>
  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Like every property here, a get reads the native record at that moment. Values written by
  /// native code after the wrapper was created are seen by the next read.
  /// </summary>
  public ulong m_nPublishedFileId {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_nCreatorAppID {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_nConsumerAppID {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_get(swigCPtr);
      return ret;
    } 
  }

  public string m_rgchTitle {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_get(swigCPtr);
      return ret;
    } 
  }

  public string m_rgchDescription {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_hFile {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_hPreviewFile {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_ulSteamIDOwner {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_rtimeCreated {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_rtimeUpdated {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Stored natively as an int. Setting any integer cast to the enum is passed through unchanged,
  /// and reading casts it back without checking that it is a defined member.
  /// </summary>
  public ERemoteStoragePublishedFileVisibility m_eVisibility {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_set(swigCPtr, (int)value);
    } 
    get {
      ERemoteStoragePublishedFileVisibility ret = (ERemoteStoragePublishedFileVisibility)SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bBanned {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The tags text and m_bTagsTruncated are separate native fields. Reading one does not consult
  /// the other, so a caller that needs both must read both.
  /// </summary>
  public string m_rgchTags {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bTagsTruncated {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_get(swigCPtr);
      return ret;
    } 
  }

  public string m_pchFileName {
    set {
      SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_get(swigCPtr);
      return ret;
    } 
  }
}
