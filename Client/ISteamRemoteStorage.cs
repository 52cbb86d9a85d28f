/*
 * Wraps the native cloud-storage interface. It has two groups of calls: named-file calls that
 * write, read and query files, and shared-content calls that download, publish, subscribe to and
 * enumerate items. File calls take a name and a caller-owned unmanaged buffer. Content and
 * publishing calls return a ulong, either a content handle or a call handle whose result is
 * reported later. Listing works by count plus index: GetFileCount pairs with GetFileNameAndSize,
 * and GetCachedUGCCount pairs with GetCachedUGCHandle. Enums cross the boundary as ints in both
 * directions.
 */
using System;

public class ISteamRemoteStorage : IDisposable {
  /// <summary>
  /// Ownership decides whether Dispose frees the native object, and HandleRef keeps this wrapper
  /// reachable during each call.
  /// </summary>
  internal ISteamRemoteStorage(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero pointer.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(ISteamRemoteStorage obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ensures an owned native object is deleted even without an explicit Dispose.
  /// </summary>
  ~ISteamRemoteStorage() {
    Dispose();
  }

  /// <summary>
  /// Zeroing the handle inside the lock makes later Dispose calls no-ops.
  /// </summary>
  public virtual void Dispose() {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamRemoteStorage(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// cubData bytes are taken from pvData. The string name is marshalled by the interop layer on
  /// each call.
  /// </summary>
  public virtual bool FileWrite(string pchFile, IntPtr pvData, int cubData) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileWrite(swigCPtr, pchFile, pvData, cubData);
    return ret;
  }

  /// <summary>
  /// Returns the number of bytes read, which is at most cubDataToRead. Taking the buffer size from
  /// GetFileSize first lets the whole file fit.
  /// </summary>
  public virtual int FileRead(string pchFile, IntPtr pvData, int cubDataToRead) {
    int ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileRead(swigCPtr, pchFile, pvData, cubDataToRead);
    return ret;
  }

  public virtual bool FileForget(string pchFile) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileForget(swigCPtr, pchFile);
    return ret;
  }

  public virtual bool FileDelete(string pchFile) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileDelete(swigCPtr, pchFile);
    return ret;
  }

  /// <summary>
  /// Returns a ulong call handle, not the shared result itself.
  /// </summary>
  public virtual ulong FileShare(string pchFile) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileShare(swigCPtr, pchFile);
    return ret;
  }

  /// <summary>
  /// The platform enum is passed to native code as an int.
  /// </summary>
  public virtual bool SetSyncPlatforms(string pchFile, ERemoteStoragePlatform eRemoteStoragePlatform) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_SetSyncPlatforms(swigCPtr, pchFile, (int)eRemoteStoragePlatform);
    return ret;
  }

  public virtual bool FileExists(string pchFile) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_FileExists(swigCPtr, pchFile);
    return ret;
  }

  public virtual bool FilePersisted(string pchFile) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_FilePersisted(swigCPtr, pchFile);
    return ret;
  }

  public virtual int GetFileSize(string pchFile) {
    int ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetFileSize(swigCPtr, pchFile);
    return ret;
  }

  public virtual long GetFileTimestamp(string pchFile) {
    long ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetFileTimestamp(swigCPtr, pchFile);
    return ret;
  }

  /// <summary>
  /// The int from native code is cast back to the enum, so combined or unnamed values still
  /// convert.
  /// </summary>
  public virtual ERemoteStoragePlatform GetSyncPlatforms(string pchFile) {
    ERemoteStoragePlatform ret = (ERemoteStoragePlatform)SteamMonoPINVOKE.ISteamRemoteStorage_GetSyncPlatforms(swigCPtr, pchFile);
    return ret;
  }

  public virtual int GetFileCount() {
    int ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetFileCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// iFile runs from zero to GetFileCount() minus one. For example, a count of 2 gives indexes 0
  /// and 1. The name is the return value and the size is written through the ref argument.
  /// </summary>
  public virtual string GetFileNameAndSize(int iFile, ref int pnFileSizeInBytes) {
    string ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetFileNameAndSize(swigCPtr, iFile, ref pnFileSizeInBytes);
    return ret;
  }

  /// <summary>
  /// Both totals are written through ref ints. The bool says whether they were filled.
  /// </summary>
  public virtual bool GetQuota(ref int pnTotalBytes, ref int puAvailableBytes) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetQuota(swigCPtr, ref pnTotalBytes, ref puAvailableBytes);
    return ret;
  }

  public virtual bool IsCloudEnabledForAccount() {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_IsCloudEnabledForAccount(swigCPtr);
    return ret;
  }

  public virtual bool IsCloudEnabledForApp() {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_IsCloudEnabledForApp(swigCPtr);
    return ret;
  }

  public virtual void SetCloudEnabledForApp(bool bEnabled) {
    SteamMonoPINVOKE.ISteamRemoteStorage_SetCloudEnabledForApp(swigCPtr, bEnabled);
  }

  public virtual ulong UGCDownload(ulong hContent) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_UGCDownload(swigCPtr, hContent);
    return ret;
  }

  /// <summary>
  /// ppchName wraps a pointer-to-pointer, so native code stores a char pointer there, not a managed
  /// string. pSteamIDOwner is written in place.
  /// </summary>
  public virtual bool GetUGCDetails(ulong hContent, ref uint pnAppID, SWIGTYPE_p_p_char ppchName, ref int pnFileSizeInBytes, CSteamID pSteamIDOwner) {
    bool ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetUGCDetails(swigCPtr, hContent, ref pnAppID, SWIGTYPE_p_p_char.getCPtr(ppchName), ref pnFileSizeInBytes, CSteamID.getCPtr(pSteamIDOwner));
    return ret;
  }

  /// <summary>
  /// hContent is a handle of the kind that UGCDownload returns and GetCachedUGCHandle lists. The
  /// return value is the number of bytes copied into pvData.
  /// </summary>
  public virtual int UGCRead(ulong hContent, IntPtr pvData, int cubDataToRead) {
    int ret = SteamMonoPINVOKE.ISteamRemoteStorage_UGCRead(swigCPtr, hContent, pvData, cubDataToRead);
    return ret;
  }

  public virtual int GetCachedUGCCount() {
    int ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetCachedUGCCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// iCachedContent runs from zero to GetCachedUGCCount() minus one.
  /// </summary>
  public virtual ulong GetCachedUGCHandle(int iCachedContent) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetCachedUGCHandle(swigCPtr, iCachedContent);
    return ret;
  }

  /// <summary>
  /// Tags go through as a native pointer, so a null wrapper becomes a zero pointer. The visibility
  /// enum is sent as an int.
  /// </summary>
  public virtual ulong PublishFile(string pchFile, string pchPreviewFile, uint nConsumerAppId, string pchTitle, string pchDescription, ERemoteStoragePublishedFileVisibility eVisibility, SteamParamStringArray_t pTags) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_PublishFile(swigCPtr, pchFile, pchPreviewFile, nConsumerAppId, pchTitle, pchDescription, (int)eVisibility, SteamParamStringArray_t.getCPtr(pTags));
    return ret;
  }

  public virtual ulong PublishWorkshopFile(string pchFile, string pchPreviewFile, uint nConsumerAppId, string pchTitle, string pchDescription, SteamParamStringArray_t pTags) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_PublishWorkshopFile(swigCPtr, pchFile, pchPreviewFile, nConsumerAppId, pchTitle, pchDescription, SteamParamStringArray_t.getCPtr(pTags));
    return ret;
  }

  /// <summary>
  /// This is the only call in this class that rethrows an exception recorded by the native layer
  /// after returning.
  /// </summary>
  public virtual ulong UpdatePublishedFile(RemoteStorageUpdatePublishedFileRequest_t updatePublishedFileRequest) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_UpdatePublishedFile(swigCPtr, RemoteStorageUpdatePublishedFileRequest_t.getCPtr(updatePublishedFileRequest));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ulong GetPublishedFileDetails(ulong unPublishedFileId) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_GetPublishedFileDetails(swigCPtr, unPublishedFileId);
    return ret;
  }

  public virtual ulong DeletePublishedFile(ulong unPublishedFileId) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_DeletePublishedFile(swigCPtr, unPublishedFileId);
    return ret;
  }

  /// <summary>
  /// unStartIndex selects the offset for paging. EnumerateUserSubscribedFiles takes the same kind
  /// of offset.
  /// </summary>
  public virtual ulong EnumerateUserPublishedFiles(uint unStartIndex) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_EnumerateUserPublishedFiles(swigCPtr, unStartIndex);
    return ret;
  }

  public virtual ulong SubscribePublishedFile(ulong unPublishedFileId) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_SubscribePublishedFile(swigCPtr, unPublishedFileId);
    return ret;
  }

  public virtual ulong EnumerateUserSubscribedFiles(uint unStartIndex) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_EnumerateUserSubscribedFiles(swigCPtr, unStartIndex);
    return ret;
  }

  public virtual ulong UnsubscribePublishedFile(ulong unPublishedFileId) {
    ulong ret = SteamMonoPINVOKE.ISteamRemoteStorage_UnsubscribePublishedFile(swigCPtr, unPublishedFileId);
    return ret;
  }

  /// <summary>
  /// The handle is cleared by Dispose. swigCMemOwn marks whether this wrapper deletes the native
  /// object.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;
}
