/*
 * Wraps the native peer-to-peer and socket networking interface, forwarding each call with the
 * handle in swigCPtr. There are two styles of call: packet calls addressed by CSteamID and
 * channel, and socket calls built on uint handles. The Create*Socket methods produce those
 * handles, and later send, poll, read, query and destroy calls consume them. Reading follows a
 * poll-then-read order. The poll fills a size through a ref argument, so the caller can size an
 * unmanaged buffer before the read copies into it. Some calls rethrow an exception recorded by the
 * native layer during the call.
 */
using System;

public class ISteamNetworking : IDisposable {
  /// <summary>
  /// Only an owning wrapper deletes the native object. HandleRef keeps this instance reachable for
  /// the length of each native call.
  /// </summary>
  internal ISteamNetworking(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(ISteamNetworking obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Falls back to Dispose if the caller never disposed the wrapper.
  /// </summary>
  ~ISteamNetworking() {
    Dispose();
  }

  /// <summary>
  /// The lock, the cleared ownership flag and the zeroed handle together make repeated or
  /// concurrent Dispose calls delete the native object at most once.
  /// </summary>
  public virtual void Dispose() {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamNetworking(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// After the native call returns, any exception it recorded is retrieved and thrown, so that
  /// failure surfaces as an exception instead of as the bool. pubData must point to at least
  /// cubData bytes of unmanaged memory, and nothing here copies or pins it.
  /// </summary>
  public virtual bool SendP2PPacket(CSteamID steamIDRemote, IntPtr pubData, uint cubData, EP2PSend eP2PSendType, int nChannel) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_SendP2PPacket__SWIG_0(swigCPtr, CSteamID.getCPtr(steamIDRemote), pubData, cubData, (int)eP2PSendType, nChannel);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls a separate native entry that takes no channel argument, so this wrapper supplies no
  /// channel value.
  /// </summary>
  public virtual bool SendP2PPacket(CSteamID steamIDRemote, IntPtr pubData, uint cubData, EP2PSend eP2PSendType) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_SendP2PPacket__SWIG_1(swigCPtr, CSteamID.getCPtr(steamIDRemote), pubData, cubData, (int)eP2PSendType);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native code writes the size of the waiting packet into pcubMsgSize. That value is the buffer
  /// size to give ReadP2PPacket as cubDest.
  /// </summary>
  public virtual bool IsP2PPacketAvailable(ref uint pcubMsgSize, int nChannel) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_IsP2PPacketAvailable__SWIG_0(swigCPtr, ref pcubMsgSize, nChannel);
    return ret;
  }

  public virtual bool IsP2PPacketAvailable(ref uint pcubMsgSize) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_IsP2PPacketAvailable__SWIG_1(swigCPtr, ref pcubMsgSize);
    return ret;
  }

  /// <summary>
  /// cubDest is the capacity of pubDest, and pcubMsgSize receives the number of bytes written. The
  /// sender is written into psteamIDRemote through its native pointer, so the caller's instance is
  /// updated in place.
  /// </summary>
  public virtual bool ReadP2PPacket(IntPtr pubDest, uint cubDest, ref uint pcubMsgSize, CSteamID psteamIDRemote, int nChannel) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_ReadP2PPacket__SWIG_0(swigCPtr, pubDest, cubDest, ref pcubMsgSize, CSteamID.getCPtr(psteamIDRemote), nChannel);
    return ret;
  }

  /// <summary>
  /// This is the channel-less form. It reaches a different native entry and has no
  /// pending-exception check.
  /// </summary>
  public virtual bool ReadP2PPacket(IntPtr pubDest, uint cubDest, ref uint pcubMsgSize, CSteamID psteamIDRemote) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_ReadP2PPacket__SWIG_1(swigCPtr, pubDest, cubDest, ref pcubMsgSize, CSteamID.getCPtr(psteamIDRemote));
    return ret;
  }

  public virtual bool AcceptP2PSessionWithUser(CSteamID steamIDRemote) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_AcceptP2PSessionWithUser(swigCPtr, CSteamID.getCPtr(steamIDRemote));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool CloseP2PSessionWithUser(CSteamID steamIDRemote) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_CloseP2PSessionWithUser(swigCPtr, CSteamID.getCPtr(steamIDRemote));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool CloseP2PChannelWithUser(CSteamID steamIDRemote, int nChannel) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_CloseP2PChannelWithUser(swigCPtr, CSteamID.getCPtr(steamIDRemote), nChannel);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pConnectionState is filled in place through its native pointer rather than returned.
  /// </summary>
  public virtual bool GetP2PSessionState(CSteamID steamIDRemote, P2PSessionState_t pConnectionState) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_GetP2PSessionState(swigCPtr, CSteamID.getCPtr(steamIDRemote), P2PSessionState_t.getCPtr(pConnectionState));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool AllowP2PPacketRelay(bool bAllow) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_AllowP2PPacketRelay(swigCPtr, bAllow);
    return ret;
  }

  /// <summary>
  /// The returned uint is the listen-socket handle used by IsDataAvailable, RetrieveData,
  /// GetListenSocketInfo and DestroyListenSocket.
  /// </summary>
  public virtual uint CreateListenSocket(int nVirtualP2PPort, uint nIP, ushort nPort, bool bAllowUseOfPacketRelay) {
    uint ret = SteamMonoPINVOKE.ISteamNetworking_CreateListenSocket(swigCPtr, nVirtualP2PPort, nIP, nPort, bAllowUseOfPacketRelay);
    return ret;
  }

  /// <summary>
  /// The returned uint is a connection-socket handle for SendDataOnSocket, IsDataAvailableOnSocket,
  /// RetrieveDataFromSocket, GetSocketInfo and DestroySocket.
  /// </summary>
  public virtual uint CreateP2PConnectionSocket(CSteamID steamIDTarget, int nVirtualPort, int nTimeoutSec, bool bAllowUseOfPacketRelay) {
    uint ret = SteamMonoPINVOKE.ISteamNetworking_CreateP2PConnectionSocket(swigCPtr, CSteamID.getCPtr(steamIDTarget), nVirtualPort, nTimeoutSec, bAllowUseOfPacketRelay);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint CreateConnectionSocket(uint nIP, ushort nPort, int nTimeoutSec) {
    uint ret = SteamMonoPINVOKE.ISteamNetworking_CreateConnectionSocket(swigCPtr, nIP, nPort, nTimeoutSec);
    return ret;
  }

  public virtual bool DestroySocket(uint hSocket, bool bNotifyRemoteEnd) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_DestroySocket(swigCPtr, hSocket, bNotifyRemoteEnd);
    return ret;
  }

  /// <summary>
  /// Listen sockets have their own destroy call, separate from DestroySocket.
  /// </summary>
  public virtual bool DestroyListenSocket(uint hSocket, bool bNotifyRemoteEnd) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_DestroyListenSocket(swigCPtr, hSocket, bNotifyRemoteEnd);
    return ret;
  }

  public virtual bool SendDataOnSocket(uint hSocket, IntPtr pubData, uint cubData, bool bReliable) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_SendDataOnSocket(swigCPtr, hSocket, pubData, cubData, bReliable);
    return ret;
  }

  /// <summary>
  /// Polls a single connection socket. The size written to pcubMsgSize is the cubDest to give
  /// RetrieveDataFromSocket.
  /// </summary>
  public virtual bool IsDataAvailableOnSocket(uint hSocket, ref uint pcubMsgSize) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_IsDataAvailableOnSocket(swigCPtr, hSocket, ref pcubMsgSize);
    return ret;
  }

  public virtual bool RetrieveDataFromSocket(uint hSocket, IntPtr pubDest, uint cubDest, ref uint pcubMsgSize) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_RetrieveDataFromSocket(swigCPtr, hSocket, pubDest, cubDest, ref pcubMsgSize);
    return ret;
  }

  /// <summary>
  /// Polls across the connections of one listen socket. phSocket receives the connection that holds
  /// the waiting data.
  /// </summary>
  public virtual bool IsDataAvailable(uint hListenSocket, ref uint pcubMsgSize, ref uint phSocket) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_IsDataAvailable(swigCPtr, hListenSocket, ref pcubMsgSize, ref phSocket);
    return ret;
  }

  /// <summary>
  /// Like IsDataAvailable, this reports through phSocket which connection the copied data came
  /// from.
  /// </summary>
  public virtual bool RetrieveData(uint hListenSocket, IntPtr pubDest, uint cubDest, ref uint pcubMsgSize, ref uint phSocket) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_RetrieveData(swigCPtr, hListenSocket, pubDest, cubDest, ref pcubMsgSize, ref phSocket);
    return ret;
  }

  /// <summary>
  /// peSocketStatus comes back as a raw int, not an enum. The remote address and port come back as
  /// plain numbers, and the remote ID is written into pSteamIDRemote in place.
  /// </summary>
  public virtual bool GetSocketInfo(uint hSocket, CSteamID pSteamIDRemote, ref int peSocketStatus, ref uint punIPRemote, ref ushort punPortRemote) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_GetSocketInfo(swigCPtr, hSocket, CSteamID.getCPtr(pSteamIDRemote), ref peSocketStatus, ref punIPRemote, ref punPortRemote);
    return ret;
  }

  public virtual bool GetListenSocketInfo(uint hListenSocket, ref uint pnIP, ref ushort pnPort) {
    bool ret = SteamMonoPINVOKE.ISteamNetworking_GetListenSocketInfo(swigCPtr, hListenSocket, ref pnIP, ref pnPort);
    return ret;
  }

  public virtual ESNetSocketConnectionType GetSocketConnectionType(uint hSocket) {
    // The raw int is cast to the enum. A value with no named member still converts without error.
    ESNetSocketConnectionType ret = (ESNetSocketConnectionType)SteamMonoPINVOKE.ISteamNetworking_GetSocketConnectionType(swigCPtr, hSocket);
    return ret;
  }

  public virtual int GetMaxPacketSize(uint hSocket) {
    int ret = SteamMonoPINVOKE.ISteamNetworking_GetMaxPacketSize(swigCPtr, hSocket);
    return ret;
  }

  /// <summary>
  /// The handle is zeroed by Dispose. swigCMemOwn records whether this wrapper must delete the
  /// native object.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;
}
