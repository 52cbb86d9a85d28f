/*
 * Builds a native request describing changes to one published file: its file, preview file, title,
 * description, visibility and tags. Each field has a Set call, a Get call and a BUpdate call. All
 * three go straight to the native object, so the managed wrapper stores no state of its own beyond
 * the pointer and the ownership flag. The object is created with a published file id, or empty and
 * given an id later through Initialize. Dispose frees the native request only when this wrapper
 * allocated it.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageUpdatePublishedFileRequest_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal RemoteStorageUpdatePublishedFileRequest_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageUpdatePublishedFileRequest_t() : this(SteamMonoPINVOKE.new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_0(), true) {
  }

  /// <summary>
  /// Allocates and owns a native request already bound to the given published file id. The
  /// parameterless constructor allocates one without an id.
  /// </summary>
  public RemoteStorageUpdatePublishedFileRequest_t(ulong unPublishedFileId) : this(SteamMonoPINVOKE.new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_1(unPublishedFileId), true) {
  }

  internal static HandleRef getCPtr(RemoteStorageUpdatePublishedFileRequest_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageUpdatePublishedFileRequest_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageUpdatePublishedFileRequest_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Read from the native object, so it reflects the id given at construction or by the latest
  /// Initialize call.
  /// </summary>
  public ulong GetPublishedFileId() {
    ulong ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetPublishedFileId(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Each setter passes its value straight to the native request. A later Get or BUpdate call reads
  /// back whatever the native side now holds.
  /// </summary>
  public void SetFile(string pchFile) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetFile(swigCPtr, pchFile);
  }

  public string GetFile() {
    string ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetFile(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Each BUpdate call is evaluated by native code on every call. No managed flag tracks which
  /// setters ran.
  /// </summary>
  public bool BUpdateFile() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdateFile(swigCPtr);
    return ret;
  }

  public void SetPreviewFile(string pchPreviewFile) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetPreviewFile(swigCPtr, pchPreviewFile);
  }

  public string GetPreviewFile() {
    string ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetPreviewFile(swigCPtr);
    return ret;
  }

  public bool BUpdatePreviewFile() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdatePreviewFile(swigCPtr);
    return ret;
  }

  public void SetTitle(string pchTitle) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetTitle(swigCPtr, pchTitle);
  }

  public string GetTitle() {
    string ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetTitle(swigCPtr);
    return ret;
  }

  public bool BUpdateTitle() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdateTitle(swigCPtr);
    return ret;
  }

  public void SetDescription(string pchDescription) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetDescription(swigCPtr, pchDescription);
  }

  public string GetDescription() {
    string ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetDescription(swigCPtr);
    return ret;
  }

  public bool BUpdateDescription() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdateDescription(swigCPtr);
    return ret;
  }

  public void SetVisibility(ERemoteStoragePublishedFileVisibility eVisibility) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetVisibility(swigCPtr, (int)eVisibility);
  }

  public ERemoteStoragePublishedFileVisibility GetVisibility() {
    ERemoteStoragePublishedFileVisibility ret = (ERemoteStoragePublishedFileVisibility)SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetVisibility(swigCPtr);
    return ret;
  }

  public bool BUpdateVisibility() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdateVisibility(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A null array is passed as a zero pointer through getCPtr rather than causing an exception
  /// here.
  /// </summary>
  public void SetTags(SteamParamStringArray_t pTags) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_SetTags(swigCPtr, SteamParamStringArray_t.getCPtr(pTags));
  }

  /// <summary>
  /// Returns null when native code gives back a zero pointer. Otherwise the returned wrapper is
  /// created as non-owning, so disposing or finalizing it never frees the native tag array.
  /// </summary>
  public SteamParamStringArray_t GetTags() {
    IntPtr cPtr = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetTags(swigCPtr);
    SteamParamStringArray_t ret = (cPtr == IntPtr.Zero) ? null : new SteamParamStringArray_t(cPtr, false);
    return ret;
  }

  public bool BUpdateTags() {
    bool ret = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_BUpdateTags(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Wraps the native pointer-to-pointer without taking ownership, and returns null when that
  /// pointer is zero.
  /// </summary>
  public SWIGTYPE_p_p_SteamParamStringArray_t GetTagsPointer() {
    IntPtr cPtr = SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_GetTagsPointer(swigCPtr);
    SWIGTYPE_p_p_SteamParamStringArray_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_p_SteamParamStringArray_t(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Acts on the native object this wrapper already points to. It allocates nothing and leaves the
  /// ownership flag unchanged.
  /// </summary>
  public void Initialize(ulong unPublishedFileId) {
    SteamMonoPINVOKE.RemoteStorageUpdatePublishedFileRequest_t_Initialize(swigCPtr, unPublishedFileId);
  }
}
