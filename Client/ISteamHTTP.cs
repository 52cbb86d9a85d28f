/*
 * Wraps a native web-request interface pointer with the same ownership and disposal scheme as the
 * game-server wrapper. A request is named by the uint handle CreateHTTPRequest returns, and every
 * other call takes that handle: the Set* calls configure it, SendHTTPRequest starts it and writes
 * an async call handle through pCallHandle, the size getters tell how large a buffer to give the
 * matching data getters, and ReleaseHTTPRequest frees it. Native buffers and out-pointers that are
 * not plain ref parameters travel as SWIGTYPE pointer wrappers, unwrapped through their getCPtr.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamHTTP : IDisposable {
  internal ISteamHTTP(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamHTTP obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamHTTP() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the delete and the handle zeroed, so a second call, or the
  /// finalizer after an explicit call, does nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamHTTP(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual uint CreateHTTPRequest(SWIGTYPE_p_EHTTPMethod eHTTPRequestMethod, string pchAbsoluteURL) {
    // The method comes in as a pointer wrapper, not an enum value, and any native error queued
    // during the call is rethrown here as a managed exception.
    uint ret = SteamMonoPINVOKE.ISteamHTTP_CreateHTTPRequest(swigCPtr, SWIGTYPE_p_EHTTPMethod.getCPtr(eHTTPRequestMethod), pchAbsoluteURL);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetHTTPRequestContextValue(uint hRequest, ulong ulContextValue) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SetHTTPRequestContextValue(swigCPtr, hRequest, ulContextValue);
    return ret;
  }

  public virtual bool SetHTTPRequestNetworkActivityTimeout(uint hRequest, uint unTimeoutSeconds) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SetHTTPRequestNetworkActivityTimeout(swigCPtr, hRequest, unTimeoutSeconds);
    return ret;
  }

  public virtual bool SetHTTPRequestHeaderValue(uint hRequest, string pchHeaderName, string pchHeaderValue) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SetHTTPRequestHeaderValue(swigCPtr, hRequest, pchHeaderName, pchHeaderValue);
    return ret;
  }

  public virtual bool SetHTTPRequestGetOrPostParameter(uint hRequest, string pchParamName, string pchParamValue) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SetHTTPRequestGetOrPostParameter(swigCPtr, hRequest, pchParamName, pchParamValue);
    return ret;
  }

  public virtual bool SendHTTPRequest(uint hRequest, SWIGTYPE_p_unsigned_long_long pCallHandle) {
    // pCallHandle must point at native 64-bit storage; the async call handle is written there
    // rather than returned, and the bool only reports whether sending started.
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SendHTTPRequest(swigCPtr, hRequest, SWIGTYPE_p_unsigned_long_long.getCPtr(pCallHandle));
    return ret;
  }

  public virtual bool DeferHTTPRequest(uint hRequest) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_DeferHTTPRequest(swigCPtr, hRequest);
    return ret;
  }

  public virtual bool PrioritizeHTTPRequest(uint hRequest) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_PrioritizeHTTPRequest(swigCPtr, hRequest);
    return ret;
  }

  /// <summary>
  /// Fills unResponseHeaderSize with the header value's byte size, which is how large the buffer
  /// for GetHTTPResponseHeaderValue must be.
  /// </summary>
  public virtual bool GetHTTPResponseHeaderSize(uint hRequest, string pchHeaderName, ref uint unResponseHeaderSize) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_GetHTTPResponseHeaderSize(swigCPtr, hRequest, pchHeaderName, ref unResponseHeaderSize);
    return ret;
  }

  public virtual bool GetHTTPResponseHeaderValue(uint hRequest, string pchHeaderName, SWIGTYPE_p_unsigned_char pHeaderValueBuffer, uint unBufferSize) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_GetHTTPResponseHeaderValue(swigCPtr, hRequest, pchHeaderName, SWIGTYPE_p_unsigned_char.getCPtr(pHeaderValueBuffer), unBufferSize);
    return ret;
  }

  /// <summary>
  /// The size written here sizes the buffer for GetHTTPResponseBodyData; unBufferSize passed there
  /// must not exceed that buffer's real length.
  /// </summary>
  public virtual bool GetHTTPResponseBodySize(uint hRequest, ref uint unBodySize) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_GetHTTPResponseBodySize(swigCPtr, hRequest, ref unBodySize);
    return ret;
  }

  public virtual bool GetHTTPResponseBodyData(uint hRequest, SWIGTYPE_p_unsigned_char pBodyDataBuffer, uint unBufferSize) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_GetHTTPResponseBodyData(swigCPtr, hRequest, SWIGTYPE_p_unsigned_char.getCPtr(pBodyDataBuffer), unBufferSize);
    return ret;
  }

  public virtual bool ReleaseHTTPRequest(uint hRequest) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_ReleaseHTTPRequest(swigCPtr, hRequest);
    return ret;
  }

  /// <summary>
  /// Progress is written through pflPercentOut, and the bool reports whether the call succeeded.
  /// </summary>
  public virtual bool GetHTTPDownloadProgressPct(uint hRequest, ref float pflPercentOut) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_GetHTTPDownloadProgressPct(swigCPtr, hRequest, ref pflPercentOut);
    return ret;
  }

  /// <summary>
  /// unBodyLen bytes are read from pubBody and sent as the body, with pchContentType as its content
  /// type.
  /// </summary>
  public virtual bool SetHTTPRequestRawPostBody(uint hRequest, string pchContentType, SWIGTYPE_p_unsigned_char pubBody, uint unBodyLen) {
    bool ret = SteamMonoPINVOKE.ISteamHTTP_SetHTTPRequestRawPostBody(swigCPtr, hRequest, pchContentType, SWIGTYPE_p_unsigned_char.getCPtr(pubBody), unBodyLen);
    return ret;
  }

  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

}
