/*
 * Wraps a native game-server interface pointer and forwards every call to SteamMonoPINVOKE, always
 * passing the held handle as the first argument. The calls cover setup (InitGameServer, the Set*
 * detail calls, a LogOn variant), player authentication and licence checks, packet exchange and
 * master-server heartbeats. The wrapper keeps the native pointer plus a flag saying whether it
 * owns the native object, and Dispose, called directly or from the finalizer, deletes that object
 * only when owned. Most calls that take a CSteamID then check for an exception left pending by the
 * native side and rethrow it.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamGameServer : IDisposable {
  /// <summary>
  /// cMemoryOwn decides whether Dispose later deletes the native object; wrapping the pointer in a
  /// HandleRef that names this wrapper keeps the wrapper reachable for the length of each native
  /// call that takes it, so the finalizer cannot run mid-call.
  /// </summary>
  internal ISteamGameServer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so callers can hand native code a
  /// null pointer this way.
  /// </summary>
  internal static HandleRef getCPtr(ISteamGameServer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, since Dispose suppresses finalization; an owned native
  /// object is then released on the finalizer thread.
  /// </summary>
  ~ISteamGameServer() {
    Dispose();
  }

  /// <summary>
  /// Repeated calls are harmless: the first clears ownership and zeroes the handle, so a later
  /// call, or the finalizer after an explicit call, finds a zero handle and does nothing. A
  /// non-owning wrapper just forgets the pointer and leaves the native object alive. Any method
  /// called after Dispose passes the zero handle to native code.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so the native object can never be deleted twice even if
          // this block is reached again.
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamGameServer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool InitGameServer(uint unIP, ushort usGamePort, ushort usQueryPort, uint unFlags, uint nGameAppId, string pchVersionString) {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_InitGameServer(swigCPtr, unIP, usGamePort, usQueryPort, unFlags, nGameAppId, pchVersionString);
    return ret;
  }

  public virtual void SetProduct(string pszProduct) {
    SteamMonoPINVOKE.ISteamGameServer_SetProduct(swigCPtr, pszProduct);
  }

  public virtual void SetGameDescription(string pszGameDescription) {
    SteamMonoPINVOKE.ISteamGameServer_SetGameDescription(swigCPtr, pszGameDescription);
  }

  public virtual void SetModDir(string pszModDir) {
    SteamMonoPINVOKE.ISteamGameServer_SetModDir(swigCPtr, pszModDir);
  }

  public virtual void SetDedicatedServer(bool bDedicated) {
    SteamMonoPINVOKE.ISteamGameServer_SetDedicatedServer(swigCPtr, bDedicated);
  }

  public virtual void LogOn(string pszAccountName, string pszPassword) {
    SteamMonoPINVOKE.ISteamGameServer_LogOn(swigCPtr, pszAccountName, pszPassword);
  }

  public virtual void LogOnAnonymous() {
    SteamMonoPINVOKE.ISteamGameServer_LogOnAnonymous(swigCPtr);
  }

  public virtual void LogOff() {
    SteamMonoPINVOKE.ISteamGameServer_LogOff(swigCPtr);
  }

  public virtual bool BLoggedOn() {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_BLoggedOn(swigCPtr);
    return ret;
  }

  public virtual bool BSecure() {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_BSecure(swigCPtr);
    return ret;
  }

  public virtual CSteamID GetSteamID() {
    // Passes true as the ownership flag, the role cMemoryOwn plays in this class's constructor,
    // for the ID object the native call returns.
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamGameServer_GetSteamID(swigCPtr), true);
    return ret;
  }

  public virtual bool WasRestartRequested() {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_WasRestartRequested(swigCPtr);
    return ret;
  }

  public virtual void SetMaxPlayerCount(int cPlayersMax) {
    SteamMonoPINVOKE.ISteamGameServer_SetMaxPlayerCount(swigCPtr, cPlayersMax);
  }

  public virtual void SetBotPlayerCount(int cBotplayers) {
    SteamMonoPINVOKE.ISteamGameServer_SetBotPlayerCount(swigCPtr, cBotplayers);
  }

  public virtual void SetServerName(string pszServerName) {
    SteamMonoPINVOKE.ISteamGameServer_SetServerName(swigCPtr, pszServerName);
  }

  public virtual void SetMapName(string pszMapName) {
    SteamMonoPINVOKE.ISteamGameServer_SetMapName(swigCPtr, pszMapName);
  }

  public virtual void SetPasswordProtected(bool bPasswordProtected) {
    SteamMonoPINVOKE.ISteamGameServer_SetPasswordProtected(swigCPtr, bPasswordProtected);
  }

  public virtual void SetSpectatorPort(ushort unSpectatorPort) {
    SteamMonoPINVOKE.ISteamGameServer_SetSpectatorPort(swigCPtr, unSpectatorPort);
  }

  public virtual void SetSpectatorServerName(string pszSpectatorServerName) {
    SteamMonoPINVOKE.ISteamGameServer_SetSpectatorServerName(swigCPtr, pszSpectatorServerName);
  }

  public virtual void ClearAllKeyValues() {
    SteamMonoPINVOKE.ISteamGameServer_ClearAllKeyValues(swigCPtr);
  }

  public virtual void SetKeyValue(string pKey, string pValue) {
    SteamMonoPINVOKE.ISteamGameServer_SetKeyValue(swigCPtr, pKey, pValue);
  }

  public virtual void SetGameTags(string pchGameTags) {
    SteamMonoPINVOKE.ISteamGameServer_SetGameTags(swigCPtr, pchGameTags);
  }

  public virtual void SetGameData(string pchGameData) {
    SteamMonoPINVOKE.ISteamGameServer_SetGameData(swigCPtr, pchGameData);
  }

  public virtual void SetRegion(string pszRegion) {
    SteamMonoPINVOKE.ISteamGameServer_SetRegion(swigCPtr, pszRegion);
  }

  public virtual bool SendUserConnectAndAuthenticate(uint unIPClient, IntPtr pvAuthBlob, uint cubAuthBlobSize, CSteamID pSteamIDUser) {
    // pvAuthBlob is a raw pointer that native code reads for cubAuthBlobSize bytes; the caller
    // keeps that memory valid for the call.
    bool ret = SteamMonoPINVOKE.ISteamGameServer_SendUserConnectAndAuthenticate(swigCPtr, unIPClient, pvAuthBlob, cubAuthBlobSize, CSteamID.getCPtr(pSteamIDUser));
    return ret;
  }

  public virtual CSteamID CreateUnauthenticatedUserConnection() {
    // Returns a new ID wrapper with the ownership flag set, as GetSteamID does.
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamGameServer_CreateUnauthenticatedUserConnection(swigCPtr), true);
    return ret;
  }

  public virtual void SendUserDisconnect(CSteamID steamIDUser) {
    SteamMonoPINVOKE.ISteamGameServer_SendUserDisconnect(swigCPtr, CSteamID.getCPtr(steamIDUser));
    // An error the native side queued during the call is rethrown here as a managed exception, so
    // the method returns normally only when none is pending.
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool BUpdateUserData(CSteamID steamIDUser, string pchPlayerName, uint uScore) {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_BUpdateUserData(swigCPtr, CSteamID.getCPtr(steamIDUser), pchPlayerName, uScore);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// cbMaxTicket is the capacity of the buffer at pTicket, pcbTicket receives the number of bytes
  /// written, and the returned uint is the ticket handle that CancelAuthTicket takes.
  /// </summary>
  public virtual uint GetAuthSessionTicket(IntPtr pTicket, int cbMaxTicket, ref uint pcbTicket) {
    uint ret = SteamMonoPINVOKE.ISteamGameServer_GetAuthSessionTicket(swigCPtr, pTicket, cbMaxTicket, ref pcbTicket);
    return ret;
  }

  public virtual EBeginAuthSessionResult BeginAuthSession(IntPtr pAuthTicket, int cbAuthTicket, CSteamID steamID) {
    // The native int is cast straight to EBeginAuthSessionResult, so a value the enum does not
    // name passes through unchanged rather than failing.
    EBeginAuthSessionResult ret = (EBeginAuthSessionResult)SteamMonoPINVOKE.ISteamGameServer_BeginAuthSession(swigCPtr, pAuthTicket, cbAuthTicket, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void EndAuthSession(CSteamID steamID) {
    SteamMonoPINVOKE.ISteamGameServer_EndAuthSession(swigCPtr, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void CancelAuthTicket(uint hAuthTicket) {
    SteamMonoPINVOKE.ISteamGameServer_CancelAuthTicket(swigCPtr, hAuthTicket);
  }

  public virtual EUserHasLicenseForAppResult UserHasLicenseForApp(CSteamID steamID, uint appID) {
    EUserHasLicenseForAppResult ret = (EUserHasLicenseForAppResult)SteamMonoPINVOKE.ISteamGameServer_UserHasLicenseForApp(swigCPtr, CSteamID.getCPtr(steamID), appID);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool RequestUserGroupStatus(CSteamID steamIDUser, CSteamID steamIDGroup) {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_RequestUserGroupStatus(swigCPtr, CSteamID.getCPtr(steamIDUser), CSteamID.getCPtr(steamIDGroup));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void GetGameplayStats() {
    SteamMonoPINVOKE.ISteamGameServer_GetGameplayStats(swigCPtr);
  }

  public virtual ulong GetServerReputation() {
    ulong ret = SteamMonoPINVOKE.ISteamGameServer_GetServerReputation(swigCPtr);
    return ret;
  }

  public virtual uint GetPublicIP() {
    uint ret = SteamMonoPINVOKE.ISteamGameServer_GetPublicIP(swigCPtr);
    return ret;
  }

  /// <summary>
  /// With GetNextOutgoingPacket this lets the game's own socket carry the platform's server
  /// traffic: received bytes (cbData at pData, with the sender's address and port as integers) go
  /// in here, and queued replies come out there.
  /// </summary>
  public virtual bool HandleIncomingPacket(IntPtr pData, int cbData, uint srcIP, ushort srcPort) {
    bool ret = SteamMonoPINVOKE.ISteamGameServer_HandleIncomingPacket(swigCPtr, pData, cbData, srcIP, srcPort);
    return ret;
  }

  /// <summary>
  /// Writes at most cbMaxOut bytes into pOut and fills pNetAdr and pPort with the destination; the
  /// returned int is the length written.
  /// </summary>
  public virtual int GetNextOutgoingPacket(IntPtr pOut, int cbMaxOut, ref uint pNetAdr, ref ushort pPort) {
    int ret = SteamMonoPINVOKE.ISteamGameServer_GetNextOutgoingPacket(swigCPtr, pOut, cbMaxOut, ref pNetAdr, ref pPort);
    return ret;
  }

  public virtual void EnableHeartbeats(bool bActive) {
    SteamMonoPINVOKE.ISteamGameServer_EnableHeartbeats(swigCPtr, bActive);
  }

  /// <summary>
  /// The interval is passed as given; no range check happens on the managed side.
  /// </summary>
  public virtual void SetHeartbeatInterval(int iHeartbeatInterval) {
    SteamMonoPINVOKE.ISteamGameServer_SetHeartbeatInterval(swigCPtr, iHeartbeatInterval);
  }

  public virtual void ForceHeartbeat() {
    SteamMonoPINVOKE.ISteamGameServer_ForceHeartbeat(swigCPtr);
  }

  public virtual ulong AssociateWithClan(CSteamID steamIDClan) {
    ulong ret = SteamMonoPINVOKE.ISteamGameServer_AssociateWithClan(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ulong ComputeNewPlayerCompatibility(CSteamID steamIDNewPlayer) {
    ulong ret = SteamMonoPINVOKE.ISteamGameServer_ComputeNewPlayerCompatibility(swigCPtr, CSteamID.getCPtr(steamIDNewPlayer));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Read and cleared only by Dispose under lock(this); false means Dispose will leave the native
  /// object alone.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Zeroed by Dispose; every wrapper method passes it as the first native argument.
  /// </summary>
  private HandleRef swigCPtr;

}
