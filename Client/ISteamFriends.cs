/// <summary>
/// Wraps a native friends-interface pointer so managed code can call it: each method forwards its
/// arguments to a matching SteamMonoPINVOKE function along with the stored handle, and returns the
/// native result, either cast to an enum or wrapped in a new CSteamID. CSteamID and other wrapper
/// arguments are lowered to native handles through their getCPtr helpers. Methods that take such
/// wrapper arguments check SWIGPendingException after the native call and rethrow any exception
/// recorded there. Dispose, which the finalizer also calls, deletes the native object only when
/// this wrapper owns it, and then zeroes the handle; later calls pass that zero handle to native
/// code.
/// </summary>
public class ISteamFriends : System.IDisposable {
  /// <summary>
  /// Pairs this wrapper with the native pointer. A HandleRef keeps the wrapper from being collected
  /// while a P/Invoke call that receives it is still running, so the finalizer cannot free the
  /// native object mid-call.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object. When it is false,
  /// Dispose only forgets the pointer and leaves the native object alone.
  /// </summary>
  protected bool swigCMemOwn;
  
  /// <summary>
  /// Internal, so only the binding layer creates these wrappers. It decides ownership: passing
  /// cMemoryOwn = false wraps an object whose lifetime is managed elsewhere.
  /// </summary>
  internal ISteamFriends(System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }
  
  /// <summary>
  /// A null wrapper maps to a zero handle rather than throwing here. The native function then
  /// receives a null pointer, and for wrapper arguments the pending-exception check after the call
  /// is where such a case can surface.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(ISteamFriends obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// Backstop for wrappers that are never disposed: the native object is still released when the
  /// garbage collector finalizes this one.
  /// </summary>
  ~ISteamFriends() {
    Dispose();
  }
  
  public virtual void Dispose() {
    // The lock serializes an explicit Dispose against the finalizer or another thread. Whichever
    // call runs second sees a zero handle and does nothing except suppress finalization.
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so even a re-entrant Dispose cannot free
          // the same native object twice.
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamFriends(swigCPtr);
        }
        // The handle is zeroed whether or not the object was owned, so the wrapper stops pointing
        // at memory it may no longer be allowed to use.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so a disposed wrapper never goes through
      // finalization again.
      System.GC.SuppressFinalize(this);
    }
  }

  public virtual string GetPersonaName() {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetPersonaName(swigCPtr);
    return ret;
  }

  public virtual void SetPersonaName(string pchPersonaName) {
    SteamMonoPINVOKE.ISteamFriends_SetPersonaName(swigCPtr, pchPersonaName);
  }

  public virtual EPersonaState GetPersonaState() {
    // The native int is cast directly to EPersonaState. C# enum casts accept any value, so an
    // unexpected number yields an unnamed enum value instead of an error.
    EPersonaState ret = (EPersonaState)SteamMonoPINVOKE.ISteamFriends_GetPersonaState(swigCPtr);
    return ret;
  }

  /// <summary>
  /// iFriendFlags is passed through unchanged as an int; no flag values are checked here.
  /// </summary>
  public virtual int GetFriendCount(int iFriendFlags) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetFriendCount(swigCPtr, iFriendFlags);
    return ret;
  }

  public virtual CSteamID GetFriendByIndex(int iFriend, int iFriendFlags) {
    // Ownership true means the new CSteamID wrapper is responsible for the native ID object it
    // receives, and disposing or finalizing that wrapper releases it.
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetFriendByIndex(swigCPtr, iFriend, iFriendFlags), true);
    return ret;
  }

  public virtual EFriendRelationship GetFriendRelationship(CSteamID steamIDFriend) {
    EFriendRelationship ret = (EFriendRelationship)SteamMonoPINVOKE.ISteamFriends_GetFriendRelationship(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    // The native call cannot throw across the P/Invoke boundary, so an error is recorded in
    // SWIGPendingException instead. Checking right after the call rethrows it in managed code and
    // discards ret. Every method below that takes a wrapper argument repeats this pattern.
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual EPersonaState GetFriendPersonaState(CSteamID steamIDFriend) {
    EPersonaState ret = (EPersonaState)SteamMonoPINVOKE.ISteamFriends_GetFriendPersonaState(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string GetFriendPersonaName(CSteamID steamIDFriend) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetFriendPersonaName(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pFriendGameInfo is passed by its native handle rather than copied, so what the native side
  /// writes goes into the caller's object. The bool result reports the outcome separately from that
  /// data.
  /// </summary>
  public virtual bool GetFriendGamePlayed(CSteamID steamIDFriend, FriendGameInfo_t pFriendGameInfo) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_GetFriendGamePlayed(swigCPtr, CSteamID.getCPtr(steamIDFriend), FriendGameInfo_t.getCPtr(pFriendGameInfo));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// iPersonaName is an index passed unchecked, so out-of-range values are handled on the native
  /// side.
  /// </summary>
  public virtual string GetFriendPersonaNameHistory(CSteamID steamIDFriend, int iPersonaName) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetFriendPersonaNameHistory(swigCPtr, CSteamID.getCPtr(steamIDFriend), iPersonaName);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool HasFriend(CSteamID steamIDFriend, int iFriendFlags) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_HasFriend(swigCPtr, CSteamID.getCPtr(steamIDFriend), iFriendFlags);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetClanCount() {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetClanCount(swigCPtr);
    return ret;
  }

  public virtual CSteamID GetClanByIndex(int iClan) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetClanByIndex(swigCPtr, iClan), true);
    return ret;
  }

  public virtual string GetClanName(CSteamID steamIDClan) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetClanName(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string GetClanTag(CSteamID steamIDClan) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetClanTag(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three counts travel by ref, so the native side writes the caller's variables directly; the
  /// bool is returned separately from those values.
  /// </summary>
  public virtual bool GetClanActivityCounts(CSteamID steamIDClan, ref int pnOnline, ref int pnInGame, ref int pnChatting) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_GetClanActivityCounts(swigCPtr, CSteamID.getCPtr(steamIDClan), ref pnOnline, ref pnInGame, ref pnChatting);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A single CSteamID handle is passed together with cClansToRequest, so the native side receives
  /// one pointer and a count. The ulong result is returned unchanged.
  /// </summary>
  public virtual ulong DownloadClanActivityCounts(CSteamID psteamIDClans, int cClansToRequest) {
    ulong ret = SteamMonoPINVOKE.ISteamFriends_DownloadClanActivityCounts(swigCPtr, CSteamID.getCPtr(psteamIDClans), cClansToRequest);
    return ret;
  }

  public virtual int GetFriendCountFromSource(CSteamID steamIDSource) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetFriendCountFromSource(swigCPtr, CSteamID.getCPtr(steamIDSource));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CSteamID GetFriendFromSourceByIndex(CSteamID steamIDSource, int iFriend) {
    // The owning wrapper is created before the pending-exception check. If an exception is
    // rethrown, that wrapper is dropped, and its finalizer later releases the native ID.
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetFriendFromSourceByIndex(swigCPtr, CSteamID.getCPtr(steamIDSource), iFriend), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsUserInSource(CSteamID steamIDUser, CSteamID steamIDSource) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_IsUserInSource(swigCPtr, CSteamID.getCPtr(steamIDUser), CSteamID.getCPtr(steamIDSource));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void SetInGameVoiceSpeaking(CSteamID steamIDUser, bool bSpeaking) {
    SteamMonoPINVOKE.ISteamFriends_SetInGameVoiceSpeaking(swigCPtr, CSteamID.getCPtr(steamIDUser), bSpeaking);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The dialog name string is marshalled as is; this call takes no wrapper argument, so there is
  /// no pending-exception check.
  /// </summary>
  public virtual void ActivateGameOverlay(string pchDialog) {
    SteamMonoPINVOKE.ISteamFriends_ActivateGameOverlay(swigCPtr, pchDialog);
  }

  public virtual void ActivateGameOverlayToUser(string pchDialog, CSteamID steamID) {
    SteamMonoPINVOKE.ISteamFriends_ActivateGameOverlayToUser(swigCPtr, pchDialog, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void ActivateGameOverlayToWebPage(string pchURL) {
    SteamMonoPINVOKE.ISteamFriends_ActivateGameOverlayToWebPage(swigCPtr, pchURL);
  }

  /// <summary>
  /// nAppID is forwarded as an unsigned 32-bit value with no validation.
  /// </summary>
  public virtual void ActivateGameOverlayToStore(uint nAppID) {
    SteamMonoPINVOKE.ISteamFriends_ActivateGameOverlayToStore(swigCPtr, nAppID);
  }

  public virtual void SetPlayedWith(CSteamID steamIDUserPlayedWith) {
    SteamMonoPINVOKE.ISteamFriends_SetPlayedWith(swigCPtr, CSteamID.getCPtr(steamIDUserPlayedWith));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void ActivateGameOverlayInviteDialog(CSteamID steamIDLobby) {
    SteamMonoPINVOKE.ISteamFriends_ActivateGameOverlayInviteDialog(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native int result as is; the small, medium and large variants differ only in the
  /// native function they call.
  /// </summary>
  public virtual int GetSmallFriendAvatar(CSteamID steamIDFriend) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetSmallFriendAvatar(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetMediumFriendAvatar(CSteamID steamIDFriend) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetMediumFriendAvatar(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetLargeFriendAvatar(CSteamID steamIDFriend) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetLargeFriendAvatar(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// bRequireNameOnly is forwarded unchanged, and the bool result from native code is returned
  /// directly.
  /// </summary>
  public virtual bool RequestUserInformation(CSteamID steamIDUser, bool bRequireNameOnly) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_RequestUserInformation(swigCPtr, CSteamID.getCPtr(steamIDUser), bRequireNameOnly);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The ulong result is passed through untouched, the same way as the other ulong-returning
  /// methods here.
  /// </summary>
  public virtual ulong RequestClanOfficerList(CSteamID steamIDClan) {
    ulong ret = SteamMonoPINVOKE.ISteamFriends_RequestClanOfficerList(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// As with the index-based lookups, the returned ID is wrapped with ownership true, so the caller
  /// gets a CSteamID whose disposal frees the native copy.
  /// </summary>
  public virtual CSteamID GetClanOwner(CSteamID steamIDClan) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetClanOwner(swigCPtr, CSteamID.getCPtr(steamIDClan)), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetClanOfficerCount(CSteamID steamIDClan) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetClanOfficerCount(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CSteamID GetClanOfficerByIndex(CSteamID steamIDClan, int iOfficer) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetClanOfficerByIndex(swigCPtr, CSteamID.getCPtr(steamIDClan), iOfficer), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The uint result is returned raw; no bits are interpreted here.
  /// </summary>
  public virtual uint GetUserRestrictions() {
    uint ret = SteamMonoPINVOKE.ISteamFriends_GetUserRestrictions(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Both strings are marshalled to native code; the bool result reports the native outcome
  /// directly.
  /// </summary>
  public virtual bool SetRichPresence(string pchKey, string pchValue) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_SetRichPresence(swigCPtr, pchKey, pchValue);
    return ret;
  }

  public virtual void ClearRichPresence() {
    SteamMonoPINVOKE.ISteamFriends_ClearRichPresence(swigCPtr);
  }

  public virtual string GetFriendRichPresence(CSteamID steamIDFriend, string pchKey) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetFriendRichPresence(swigCPtr, CSteamID.getCPtr(steamIDFriend), pchKey);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The count and GetFriendRichPresenceKeyByIndex take the same friend ID. A count of 3 pairs with
  /// the indices 0, 1 and 2, which are passed unchecked.
  /// </summary>
  public virtual int GetFriendRichPresenceKeyCount(CSteamID steamIDFriend) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetFriendRichPresenceKeyCount(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string GetFriendRichPresenceKeyByIndex(CSteamID steamIDFriend, int iKey) {
    string ret = SteamMonoPINVOKE.ISteamFriends_GetFriendRichPresenceKeyByIndex(swigCPtr, CSteamID.getCPtr(steamIDFriend), iKey);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void RequestFriendRichPresence(CSteamID steamIDFriend) {
    SteamMonoPINVOKE.ISteamFriends_RequestFriendRichPresence(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool InviteUserToGame(CSteamID steamIDFriend, string pchConnectString) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_InviteUserToGame(swigCPtr, CSteamID.getCPtr(steamIDFriend), pchConnectString);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// GetCoplayFriend takes indices against this count. For example, a count of 2 pairs with indices
  /// 0 and 1, and no range check is done on the managed side.
  /// </summary>
  public virtual int GetCoplayFriendCount() {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetCoplayFriendCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Ownership true again, so each returned coplay friend ID is a separate wrapper that frees its
  /// own native object.
  /// </summary>
  public virtual CSteamID GetCoplayFriend(int iCoplayFriend) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetCoplayFriend(swigCPtr, iCoplayFriend), true);
    return ret;
  }

  public virtual int GetFriendCoplayTime(CSteamID steamIDFriend) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetFriendCoplayTime(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint GetFriendCoplayGame(CSteamID steamIDFriend) {
    uint ret = SteamMonoPINVOKE.ISteamFriends_GetFriendCoplayGame(swigCPtr, CSteamID.getCPtr(steamIDFriend));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The ulong result is returned as is, with the exception check running first.
  /// </summary>
  public virtual ulong JoinClanChatRoom(CSteamID steamIDClan) {
    ulong ret = SteamMonoPINVOKE.ISteamFriends_JoinClanChatRoom(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool LeaveClanChatRoom(CSteamID steamIDClan) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_LeaveClanChatRoom(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetClanChatMemberCount(CSteamID steamIDClan) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetClanChatMemberCount(swigCPtr, CSteamID.getCPtr(steamIDClan));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// iUser is forwarded unchecked alongside the clan ID, and the result is wrapped as an owning
  /// CSteamID.
  /// </summary>
  public virtual CSteamID GetChatMemberByIndex(CSteamID steamIDClan, int iUser) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamFriends_GetChatMemberByIndex(swigCPtr, CSteamID.getCPtr(steamIDClan), iUser), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SendClanChatMessage(CSteamID steamIDClanChat, string pchText) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_SendClanChatMessage(swigCPtr, CSteamID.getCPtr(steamIDClanChat), pchText);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// prgchText is a raw buffer the caller allocates and frees; cchTextMax tells native code its
  /// capacity, and nothing here checks the two agree. arg4 and arg5 go by handle, so native code
  /// can write into the objects the caller passes.
  /// </summary>
  public virtual int GetClanChatMessage(CSteamID steamIDClanChat, int iMessage, System.IntPtr prgchText, int cchTextMax, SWIGTYPE_p_EChatEntryType arg4, CSteamID arg5) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetClanChatMessage(swigCPtr, CSteamID.getCPtr(steamIDClanChat), iMessage, prgchText, cchTextMax, SWIGTYPE_p_EChatEntryType.getCPtr(arg4), CSteamID.getCPtr(arg5));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsClanChatAdmin(CSteamID steamIDClanChat, CSteamID steamIDUser) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_IsClanChatAdmin(swigCPtr, CSteamID.getCPtr(steamIDClanChat), CSteamID.getCPtr(steamIDUser));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsClanChatWindowOpenInSteam(CSteamID steamIDClanChat) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_IsClanChatWindowOpenInSteam(swigCPtr, CSteamID.getCPtr(steamIDClanChat));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool OpenClanChatWindowInSteam(CSteamID steamIDClanChat) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_OpenClanChatWindowInSteam(swigCPtr, CSteamID.getCPtr(steamIDClanChat));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool CloseClanChatWindowInSteam(CSteamID steamIDClanChat) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_CloseClanChatWindowInSteam(swigCPtr, CSteamID.getCPtr(steamIDClanChat));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only a bool crosses the boundary, so no pending-exception check follows.
  /// </summary>
  public virtual bool SetListenForFriendsMessages(bool bInterceptEnabled) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_SetListenForFriendsMessages(swigCPtr, bInterceptEnabled);
    return ret;
  }

  public virtual bool ReplyToFriendMessage(CSteamID steamIDFriend, string pchMsgToSend) {
    bool ret = SteamMonoPINVOKE.ISteamFriends_ReplyToFriendMessage(swigCPtr, CSteamID.getCPtr(steamIDFriend), pchMsgToSend);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pvData is a caller-owned unmanaged buffer of cubData bytes, passed as a bare pointer. The
  /// entry type goes by handle, so the native side can write into it, and the int result comes back
  /// unchanged.
  /// </summary>
  public virtual int GetFriendMessage(CSteamID steamIDFriend, int iMessageID, System.IntPtr pvData, int cubData, SWIGTYPE_p_EChatEntryType peChatEntryType) {
    int ret = SteamMonoPINVOKE.ISteamFriends_GetFriendMessage(swigCPtr, CSteamID.getCPtr(steamIDFriend), iMessageID, pvData, cubData, SWIGTYPE_p_EChatEntryType.getCPtr(peChatEntryType));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
