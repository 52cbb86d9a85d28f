/*
 * The P/Invoke layer under the wrapper: one extern for each native entry point of the SteamMono
 * library that the wrapper classes call, named CSharp_<member> in the library. Enums cross as
 * int, bool as a 4-byte int, CSteamID and the other proxy classes as the HandleRef of their
 * native object, and a returned string is a copy the runtime frees. Native code reports a null
 * by-value argument through the registered exception callback; the wrapper then finds it in
 * SWIGPendingException and throws it once the call has returned.
 */
using System;
using System.Runtime.InteropServices;

class SteamMonoPINVOKE {

  protected class SWIGExceptionHelper {

    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);

    [DllImport("SteamMono", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_SteamMono")]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_SteamMono(ExceptionArgumentDelegate argumentNullDelegate);

    static void SetPendingArgumentNullException(string message, string paramName) {
      SWIGPendingException.Set(new ArgumentNullException(paramName, message));
    }

    static SWIGExceptionHelper() {
      SWIGRegisterExceptionArgumentCallbacks_SteamMono(argumentNullDelegate);
    }
  }

  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// Holds, per thread, the exception native code raised during the call in progress, until the
  /// wrapper retrieves and throws it.
  /// </summary>
  public class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException = null;
    private static int numExceptionsPending = 0;
    private static object exceptionsLock = new object();

    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }

    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      lock(exceptionsLock) {
        numExceptionsPending++;
      }
    }

    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(exceptionsLock) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// The explicit static constructor makes the runtime initialize this class, and so register the
  /// exception callback, before the first extern below is called.
  /// </summary>
  static SteamMonoPINVOKE() {
  }

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSClientApprove_t")]
  public static extern IntPtr new_GSClientApprove_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientApprove_t_k_iCallback_get")]
  public static extern int GSClientApprove_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSClientApprove_t")]
  public static extern void delete_GSClientApprove_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientApprove_t_m_SteamID_set")]
  public static extern void GSClientApprove_t_m_SteamID_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientApprove_t_m_SteamID_get")]
  public static extern IntPtr GSClientApprove_t_m_SteamID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSClientDeny_t")]
  public static extern IntPtr new_GSClientDeny_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_k_iCallback_get")]
  public static extern int GSClientDeny_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSClientDeny_t")]
  public static extern void delete_GSClientDeny_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_SteamID_set")]
  public static extern void GSClientDeny_t_m_SteamID_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_SteamID_get")]
  public static extern IntPtr GSClientDeny_t_m_SteamID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_eDenyReason_set")]
  public static extern void GSClientDeny_t_m_eDenyReason_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_eDenyReason_get")]
  public static extern int GSClientDeny_t_m_eDenyReason_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_rgchOptionalText_set")]
  public static extern void GSClientDeny_t_m_rgchOptionalText_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientDeny_t_m_rgchOptionalText_get")]
  public static extern string GSClientDeny_t_m_rgchOptionalText_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSClientGroupStatus_t")]
  public static extern IntPtr new_GSClientGroupStatus_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_k_iCallback_get")]
  public static extern int GSClientGroupStatus_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSClientGroupStatus_t")]
  public static extern void delete_GSClientGroupStatus_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_SteamIDUser_set")]
  public static extern void GSClientGroupStatus_t_m_SteamIDUser_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_SteamIDUser_get")]
  public static extern IntPtr GSClientGroupStatus_t_m_SteamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_SteamIDGroup_set")]
  public static extern void GSClientGroupStatus_t_m_SteamIDGroup_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_SteamIDGroup_get")]
  public static extern IntPtr GSClientGroupStatus_t_m_SteamIDGroup_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_bMember_set")]
  public static extern void GSClientGroupStatus_t_m_bMember_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_bMember_get")]
  public static extern bool GSClientGroupStatus_t_m_bMember_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_bOfficer_set")]
  public static extern void GSClientGroupStatus_t_m_bOfficer_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientGroupStatus_t_m_bOfficer_get")]
  public static extern bool GSClientGroupStatus_t_m_bOfficer_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSClientKick_t")]
  public static extern IntPtr new_GSClientKick_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientKick_t_k_iCallback_get")]
  public static extern int GSClientKick_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSClientKick_t")]
  public static extern void delete_GSClientKick_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientKick_t_m_SteamID_set")]
  public static extern void GSClientKick_t_m_SteamID_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientKick_t_m_SteamID_get")]
  public static extern IntPtr GSClientKick_t_m_SteamID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientKick_t_m_eDenyReason_set")]
  public static extern void GSClientKick_t_m_eDenyReason_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSClientKick_t_m_eDenyReason_get")]
  public static extern int GSClientKick_t_m_eDenyReason_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSGameplayStats_t")]
  public static extern IntPtr new_GSGameplayStats_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_k_iCallback_get")]
  public static extern int GSGameplayStats_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSGameplayStats_t")]
  public static extern void delete_GSGameplayStats_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_eResult_set")]
  public static extern void GSGameplayStats_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_eResult_get")]
  public static extern int GSGameplayStats_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_nRank_set")]
  public static extern void GSGameplayStats_t_m_nRank_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_nRank_get")]
  public static extern int GSGameplayStats_t_m_nRank_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_unTotalConnects_set")]
  public static extern void GSGameplayStats_t_m_unTotalConnects_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_unTotalConnects_get")]
  public static extern uint GSGameplayStats_t_m_unTotalConnects_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_unTotalMinutesPlayed_set")]
  public static extern void GSGameplayStats_t_m_unTotalMinutesPlayed_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSGameplayStats_t_m_unTotalMinutesPlayed_get")]
  public static extern uint GSGameplayStats_t_m_unTotalMinutesPlayed_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSPolicyResponse_t")]
  public static extern IntPtr new_GSPolicyResponse_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSPolicyResponse_t_k_iCallback_get")]
  public static extern int GSPolicyResponse_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSPolicyResponse_t")]
  public static extern void delete_GSPolicyResponse_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSPolicyResponse_t_m_bSecure_set")]
  public static extern void GSPolicyResponse_t_m_bSecure_set(HandleRef jarg1, byte jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSPolicyResponse_t_m_bSecure_get")]
  public static extern byte GSPolicyResponse_t_m_bSecure_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GSReputation_t")]
  public static extern IntPtr new_GSReputation_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_k_iCallback_get")]
  public static extern int GSReputation_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GSReputation_t")]
  public static extern void delete_GSReputation_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_eResult_set")]
  public static extern void GSReputation_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_eResult_get")]
  public static extern int GSReputation_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unReputationScore_set")]
  public static extern void GSReputation_t_m_unReputationScore_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unReputationScore_get")]
  public static extern uint GSReputation_t_m_unReputationScore_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_bBanned_set")]
  public static extern void GSReputation_t_m_bBanned_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_bBanned_get")]
  public static extern bool GSReputation_t_m_bBanned_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unBannedIP_set")]
  public static extern void GSReputation_t_m_unBannedIP_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unBannedIP_get")]
  public static extern uint GSReputation_t_m_unBannedIP_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_usBannedPort_set")]
  public static extern void GSReputation_t_m_usBannedPort_set(HandleRef jarg1, ushort jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_usBannedPort_get")]
  public static extern ushort GSReputation_t_m_usBannedPort_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_ulBannedGameID_set")]
  public static extern void GSReputation_t_m_ulBannedGameID_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_ulBannedGameID_get")]
  public static extern ulong GSReputation_t_m_ulBannedGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unBanExpires_set")]
  public static extern void GSReputation_t_m_unBanExpires_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GSReputation_t_m_unBanExpires_get")]
  public static extern uint GSReputation_t_m_unBanExpires_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameConnectedChatJoin_t")]
  public static extern IntPtr new_GameConnectedChatJoin_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatJoin_t_k_iCallback_get")]
  public static extern int GameConnectedChatJoin_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameConnectedChatJoin_t")]
  public static extern void delete_GameConnectedChatJoin_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatJoin_t_m_steamIDClanChat_set")]
  public static extern void GameConnectedChatJoin_t_m_steamIDClanChat_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatJoin_t_m_steamIDClanChat_get")]
  public static extern IntPtr GameConnectedChatJoin_t_m_steamIDClanChat_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatJoin_t_m_steamIDUser_set")]
  public static extern void GameConnectedChatJoin_t_m_steamIDUser_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatJoin_t_m_steamIDUser_get")]
  public static extern IntPtr GameConnectedChatJoin_t_m_steamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameConnectedChatLeave_t")]
  public static extern IntPtr new_GameConnectedChatLeave_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_k_iCallback_get")]
  public static extern int GameConnectedChatLeave_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameConnectedChatLeave_t")]
  public static extern void delete_GameConnectedChatLeave_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_steamIDClanChat_set")]
  public static extern void GameConnectedChatLeave_t_m_steamIDClanChat_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_steamIDClanChat_get")]
  public static extern IntPtr GameConnectedChatLeave_t_m_steamIDClanChat_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_steamIDUser_set")]
  public static extern void GameConnectedChatLeave_t_m_steamIDUser_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_steamIDUser_get")]
  public static extern IntPtr GameConnectedChatLeave_t_m_steamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_bKicked_set")]
  public static extern void GameConnectedChatLeave_t_m_bKicked_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_bKicked_get")]
  public static extern bool GameConnectedChatLeave_t_m_bKicked_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_bDropped_set")]
  public static extern void GameConnectedChatLeave_t_m_bDropped_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedChatLeave_t_m_bDropped_get")]
  public static extern bool GameConnectedChatLeave_t_m_bDropped_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameConnectedClanChatMsg_t")]
  public static extern IntPtr new_GameConnectedClanChatMsg_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_k_iCallback_get")]
  public static extern int GameConnectedClanChatMsg_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameConnectedClanChatMsg_t")]
  public static extern void delete_GameConnectedClanChatMsg_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_steamIDClanChat_set")]
  public static extern void GameConnectedClanChatMsg_t_m_steamIDClanChat_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_steamIDClanChat_get")]
  public static extern IntPtr GameConnectedClanChatMsg_t_m_steamIDClanChat_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_steamIDUser_set")]
  public static extern void GameConnectedClanChatMsg_t_m_steamIDUser_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_steamIDUser_get")]
  public static extern IntPtr GameConnectedClanChatMsg_t_m_steamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_iMessageID_set")]
  public static extern void GameConnectedClanChatMsg_t_m_iMessageID_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedClanChatMsg_t_m_iMessageID_get")]
  public static extern int GameConnectedClanChatMsg_t_m_iMessageID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameConnectedFriendChatMsg_t")]
  public static extern IntPtr new_GameConnectedFriendChatMsg_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedFriendChatMsg_t_k_iCallback_get")]
  public static extern int GameConnectedFriendChatMsg_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameConnectedFriendChatMsg_t")]
  public static extern void delete_GameConnectedFriendChatMsg_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedFriendChatMsg_t_m_steamIDUser_set")]
  public static extern void GameConnectedFriendChatMsg_t_m_steamIDUser_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedFriendChatMsg_t_m_steamIDUser_get")]
  public static extern IntPtr GameConnectedFriendChatMsg_t_m_steamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedFriendChatMsg_t_m_iMessageID_set")]
  public static extern void GameConnectedFriendChatMsg_t_m_iMessageID_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameConnectedFriendChatMsg_t_m_iMessageID_get")]
  public static extern int GameConnectedFriendChatMsg_t_m_iMessageID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameLobbyJoinRequested_t")]
  public static extern IntPtr new_GameLobbyJoinRequested_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameLobbyJoinRequested_t_k_iCallback_get")]
  public static extern int GameLobbyJoinRequested_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameLobbyJoinRequested_t")]
  public static extern void delete_GameLobbyJoinRequested_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameLobbyJoinRequested_t_m_steamIDLobby_set")]
  public static extern void GameLobbyJoinRequested_t_m_steamIDLobby_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameLobbyJoinRequested_t_m_steamIDLobby_get")]
  public static extern IntPtr GameLobbyJoinRequested_t_m_steamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameLobbyJoinRequested_t_m_steamIDFriend_set")]
  public static extern void GameLobbyJoinRequested_t_m_steamIDFriend_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameLobbyJoinRequested_t_m_steamIDFriend_get")]
  public static extern IntPtr GameLobbyJoinRequested_t_m_steamIDFriend_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameOverlayActivated_t")]
  public static extern IntPtr new_GameOverlayActivated_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameOverlayActivated_t_k_iCallback_get")]
  public static extern int GameOverlayActivated_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameOverlayActivated_t")]
  public static extern void delete_GameOverlayActivated_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameOverlayActivated_t_m_bActive_set")]
  public static extern void GameOverlayActivated_t_m_bActive_set(HandleRef jarg1, byte jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameOverlayActivated_t_m_bActive_get")]
  public static extern byte GameOverlayActivated_t_m_bActive_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameRichPresenceJoinRequested_t")]
  public static extern IntPtr new_GameRichPresenceJoinRequested_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameRichPresenceJoinRequested_t_k_iCallback_get")]
  public static extern int GameRichPresenceJoinRequested_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameRichPresenceJoinRequested_t")]
  public static extern void delete_GameRichPresenceJoinRequested_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameRichPresenceJoinRequested_t_m_steamIDFriend_set")]
  public static extern void GameRichPresenceJoinRequested_t_m_steamIDFriend_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameRichPresenceJoinRequested_t_m_steamIDFriend_get")]
  public static extern IntPtr GameRichPresenceJoinRequested_t_m_steamIDFriend_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameRichPresenceJoinRequested_t_m_rgchConnect_set")]
  public static extern void GameRichPresenceJoinRequested_t_m_rgchConnect_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameRichPresenceJoinRequested_t_m_rgchConnect_get")]
  public static extern string GameRichPresenceJoinRequested_t_m_rgchConnect_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GameServerChangeRequested_t")]
  public static extern IntPtr new_GameServerChangeRequested_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GameServerChangeRequested_t_k_iCallback_get")]
  public static extern int GameServerChangeRequested_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GameServerChangeRequested_t")]
  public static extern void delete_GameServerChangeRequested_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameServerChangeRequested_t_m_rgchServer_set")]
  public static extern void GameServerChangeRequested_t_m_rgchServer_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameServerChangeRequested_t_m_rgchServer_get")]
  public static extern string GameServerChangeRequested_t_m_rgchServer_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GameServerChangeRequested_t_m_rgchPassword_set")]
  public static extern void GameServerChangeRequested_t_m_rgchPassword_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GameServerChangeRequested_t_m_rgchPassword_get")]
  public static extern string GameServerChangeRequested_t_m_rgchPassword_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GetAuthSessionTicketResponse_t")]
  public static extern IntPtr new_GetAuthSessionTicketResponse_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GetAuthSessionTicketResponse_t_k_iCallback_get")]
  public static extern int GetAuthSessionTicketResponse_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GetAuthSessionTicketResponse_t")]
  public static extern void delete_GetAuthSessionTicketResponse_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GetAuthSessionTicketResponse_t_m_hAuthTicket_set")]
  public static extern void GetAuthSessionTicketResponse_t_m_hAuthTicket_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GetAuthSessionTicketResponse_t_m_hAuthTicket_get")]
  public static extern uint GetAuthSessionTicketResponse_t_m_hAuthTicket_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GetAuthSessionTicketResponse_t_m_eResult_set")]
  public static extern void GetAuthSessionTicketResponse_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GetAuthSessionTicketResponse_t_m_eResult_get")]
  public static extern int GetAuthSessionTicketResponse_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GlobalAchievementPercentagesReady_t")]
  public static extern IntPtr new_GlobalAchievementPercentagesReady_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalAchievementPercentagesReady_t_k_iCallback_get")]
  public static extern int GlobalAchievementPercentagesReady_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GlobalAchievementPercentagesReady_t")]
  public static extern void delete_GlobalAchievementPercentagesReady_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalAchievementPercentagesReady_t_m_nGameID_set")]
  public static extern void GlobalAchievementPercentagesReady_t_m_nGameID_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalAchievementPercentagesReady_t_m_nGameID_get")]
  public static extern ulong GlobalAchievementPercentagesReady_t_m_nGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalAchievementPercentagesReady_t_m_eResult_set")]
  public static extern void GlobalAchievementPercentagesReady_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalAchievementPercentagesReady_t_m_eResult_get")]
  public static extern int GlobalAchievementPercentagesReady_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_GlobalStatsReceived_t")]
  public static extern IntPtr new_GlobalStatsReceived_t();

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalStatsReceived_t_k_iCallback_get")]
  public static extern int GlobalStatsReceived_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_GlobalStatsReceived_t")]
  public static extern void delete_GlobalStatsReceived_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalStatsReceived_t_m_nGameID_set")]
  public static extern void GlobalStatsReceived_t_m_nGameID_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalStatsReceived_t_m_nGameID_get")]
  public static extern ulong GlobalStatsReceived_t_m_nGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalStatsReceived_t_m_eResult_set")]
  public static extern void GlobalStatsReceived_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_GlobalStatsReceived_t_m_eResult_get")]
  public static extern int GlobalStatsReceived_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_HTTPRequestCompleted_t")]
  public static extern IntPtr new_HTTPRequestCompleted_t();

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_k_iCallback_get")]
  public static extern int HTTPRequestCompleted_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_HTTPRequestCompleted_t")]
  public static extern void delete_HTTPRequestCompleted_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_hRequest_set")]
  public static extern void HTTPRequestCompleted_t_m_hRequest_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_hRequest_get")]
  public static extern uint HTTPRequestCompleted_t_m_hRequest_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_ulContextValue_set")]
  public static extern void HTTPRequestCompleted_t_m_ulContextValue_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_ulContextValue_get")]
  public static extern ulong HTTPRequestCompleted_t_m_ulContextValue_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_bRequestSuccessful_set")]
  public static extern void HTTPRequestCompleted_t_m_bRequestSuccessful_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_bRequestSuccessful_get")]
  public static extern bool HTTPRequestCompleted_t_m_bRequestSuccessful_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_eStatusCode_set")]
  public static extern void HTTPRequestCompleted_t_m_eStatusCode_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_HTTPRequestCompleted_t_m_eStatusCode_get")]
  public static extern IntPtr HTTPRequestCompleted_t_m_eStatusCode_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_IPCFailure_t")]
  public static extern IntPtr new_IPCFailure_t();

  [DllImport("SteamMono", EntryPoint="CSharp_IPCFailure_t_k_iCallback_get")]
  public static extern int IPCFailure_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_IPCFailure_t")]
  public static extern void delete_IPCFailure_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_IPCFailure_t_m_eFailureType_set")]
  public static extern void IPCFailure_t_m_eFailureType_set(HandleRef jarg1, byte jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_IPCFailure_t_m_eFailureType_get")]
  public static extern byte IPCFailure_t_m_eFailureType_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_IPCountry_t")]
  public static extern IntPtr new_IPCountry_t();

  [DllImport("SteamMono", EntryPoint="CSharp_IPCountry_t_k_iCallback_get")]
  public static extern int IPCountry_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_IPCountry_t")]
  public static extern void delete_IPCountry_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamApps")]
  public static extern void delete_ISteamApps(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsSubscribed")]
  public static extern bool ISteamApps_BIsSubscribed(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsLowViolence")]
  public static extern bool ISteamApps_BIsLowViolence(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsCybercafe")]
  public static extern bool ISteamApps_BIsCybercafe(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsVACBanned")]
  public static extern bool ISteamApps_BIsVACBanned(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_GetCurrentGameLanguage")]
  public static extern string ISteamApps_GetCurrentGameLanguage(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_GetAvailableGameLanguages")]
  public static extern string ISteamApps_GetAvailableGameLanguages(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsSubscribedApp")]
  public static extern bool ISteamApps_BIsSubscribedApp(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsDlcInstalled")]
  public static extern bool ISteamApps_BIsDlcInstalled(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_GetEarliestPurchaseUnixTime")]
  public static extern uint ISteamApps_GetEarliestPurchaseUnixTime(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BIsSubscribedFromFreeWeekend")]
  public static extern bool ISteamApps_BIsSubscribedFromFreeWeekend(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_GetDLCCount")]
  public static extern int ISteamApps_GetDLCCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_BGetDLCDataByIndex")]
  public static extern bool ISteamApps_BGetDLCDataByIndex(HandleRef jarg1, int jarg2, ref uint jarg3, ref bool jarg4, string jarg5, int jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_InstallDLC")]
  public static extern void ISteamApps_InstallDLC(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamApps_UninstallDLC")]
  public static extern void ISteamApps_UninstallDLC(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamClient")]
  public static extern void delete_ISteamClient(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_CreateSteamPipe")]
  public static extern int ISteamClient_CreateSteamPipe(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_BReleaseSteamPipe")]
  public static extern bool ISteamClient_BReleaseSteamPipe(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_ConnectToGlobalUser")]
  public static extern int ISteamClient_ConnectToGlobalUser(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_CreateLocalUser")]
  public static extern int ISteamClient_CreateLocalUser(HandleRef jarg1, ref int jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_ReleaseUser")]
  public static extern void ISteamClient_ReleaseUser(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamUser")]
  public static extern IntPtr ISteamClient_GetISteamUser(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamGameServer")]
  public static extern IntPtr ISteamClient_GetISteamGameServer(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_SetLocalIPBinding")]
  public static extern void ISteamClient_SetLocalIPBinding(HandleRef jarg1, uint jarg2, ushort jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamFriends")]
  public static extern IntPtr ISteamClient_GetISteamFriends(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamUtils")]
  public static extern IntPtr ISteamClient_GetISteamUtils(HandleRef jarg1, int jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamMatchmaking")]
  public static extern IntPtr ISteamClient_GetISteamMatchmaking(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamMatchmakingServers")]
  public static extern IntPtr ISteamClient_GetISteamMatchmakingServers(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamGenericInterface")]
  public static extern IntPtr ISteamClient_GetISteamGenericInterface(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamUserStats")]
  public static extern IntPtr ISteamClient_GetISteamUserStats(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamGameServerStats")]
  public static extern IntPtr ISteamClient_GetISteamGameServerStats(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamApps")]
  public static extern IntPtr ISteamClient_GetISteamApps(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamNetworking")]
  public static extern IntPtr ISteamClient_GetISteamNetworking(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamRemoteStorage")]
  public static extern IntPtr ISteamClient_GetISteamRemoteStorage(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamScreenshots")]
  public static extern IntPtr ISteamClient_GetISteamScreenshots(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_RunFrame")]
  public static extern void ISteamClient_RunFrame(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetIPCCallCount")]
  public static extern uint ISteamClient_GetIPCCallCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_SetWarningMessageHook")]
  public static extern void ISteamClient_SetWarningMessageHook(HandleRef jarg1, SteamAPIWarningMessageCallback jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_BShutdownIfAllPipesClosed")]
  public static extern bool ISteamClient_BShutdownIfAllPipesClosed(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamClient_GetISteamHTTP")]
  public static extern IntPtr ISteamClient_GetISteamHTTP(HandleRef jarg1, int jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamFriends")]
  public static extern void delete_ISteamFriends(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetPersonaName")]
  public static extern string ISteamFriends_GetPersonaName(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SetPersonaName")]
  public static extern void ISteamFriends_SetPersonaName(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetPersonaState")]
  public static extern int ISteamFriends_GetPersonaState(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendCount")]
  public static extern int ISteamFriends_GetFriendCount(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendByIndex")]
  public static extern IntPtr ISteamFriends_GetFriendByIndex(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendRelationship")]
  public static extern int ISteamFriends_GetFriendRelationship(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendPersonaState")]
  public static extern int ISteamFriends_GetFriendPersonaState(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendPersonaName")]
  public static extern string ISteamFriends_GetFriendPersonaName(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendGamePlayed")]
  public static extern bool ISteamFriends_GetFriendGamePlayed(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendPersonaNameHistory")]
  public static extern string ISteamFriends_GetFriendPersonaNameHistory(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_HasFriend")]
  public static extern bool ISteamFriends_HasFriend(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanCount")]
  public static extern int ISteamFriends_GetClanCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanByIndex")]
  public static extern IntPtr ISteamFriends_GetClanByIndex(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanName")]
  public static extern string ISteamFriends_GetClanName(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanTag")]
  public static extern string ISteamFriends_GetClanTag(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanActivityCounts")]
  public static extern bool ISteamFriends_GetClanActivityCounts(HandleRef jarg1, HandleRef jarg2, ref int jarg3, ref int jarg4, ref int jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_DownloadClanActivityCounts")]
  public static extern ulong ISteamFriends_DownloadClanActivityCounts(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendCountFromSource")]
  public static extern int ISteamFriends_GetFriendCountFromSource(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendFromSourceByIndex")]
  public static extern IntPtr ISteamFriends_GetFriendFromSourceByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_IsUserInSource")]
  public static extern bool ISteamFriends_IsUserInSource(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SetInGameVoiceSpeaking")]
  public static extern void ISteamFriends_SetInGameVoiceSpeaking(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ActivateGameOverlay")]
  public static extern void ISteamFriends_ActivateGameOverlay(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ActivateGameOverlayToUser")]
  public static extern void ISteamFriends_ActivateGameOverlayToUser(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ActivateGameOverlayToWebPage")]
  public static extern void ISteamFriends_ActivateGameOverlayToWebPage(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ActivateGameOverlayToStore")]
  public static extern void ISteamFriends_ActivateGameOverlayToStore(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SetPlayedWith")]
  public static extern void ISteamFriends_SetPlayedWith(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ActivateGameOverlayInviteDialog")]
  public static extern void ISteamFriends_ActivateGameOverlayInviteDialog(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetSmallFriendAvatar")]
  public static extern int ISteamFriends_GetSmallFriendAvatar(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetMediumFriendAvatar")]
  public static extern int ISteamFriends_GetMediumFriendAvatar(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetLargeFriendAvatar")]
  public static extern int ISteamFriends_GetLargeFriendAvatar(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_RequestUserInformation")]
  public static extern bool ISteamFriends_RequestUserInformation(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_RequestClanOfficerList")]
  public static extern ulong ISteamFriends_RequestClanOfficerList(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanOwner")]
  public static extern IntPtr ISteamFriends_GetClanOwner(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanOfficerCount")]
  public static extern int ISteamFriends_GetClanOfficerCount(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanOfficerByIndex")]
  public static extern IntPtr ISteamFriends_GetClanOfficerByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetUserRestrictions")]
  public static extern uint ISteamFriends_GetUserRestrictions(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SetRichPresence")]
  public static extern bool ISteamFriends_SetRichPresence(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ClearRichPresence")]
  public static extern void ISteamFriends_ClearRichPresence(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendRichPresence")]
  public static extern string ISteamFriends_GetFriendRichPresence(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendRichPresenceKeyCount")]
  public static extern int ISteamFriends_GetFriendRichPresenceKeyCount(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendRichPresenceKeyByIndex")]
  public static extern string ISteamFriends_GetFriendRichPresenceKeyByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_RequestFriendRichPresence")]
  public static extern void ISteamFriends_RequestFriendRichPresence(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_InviteUserToGame")]
  public static extern bool ISteamFriends_InviteUserToGame(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetCoplayFriendCount")]
  public static extern int ISteamFriends_GetCoplayFriendCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetCoplayFriend")]
  public static extern IntPtr ISteamFriends_GetCoplayFriend(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendCoplayTime")]
  public static extern int ISteamFriends_GetFriendCoplayTime(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendCoplayGame")]
  public static extern uint ISteamFriends_GetFriendCoplayGame(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_JoinClanChatRoom")]
  public static extern ulong ISteamFriends_JoinClanChatRoom(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_LeaveClanChatRoom")]
  public static extern bool ISteamFriends_LeaveClanChatRoom(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanChatMemberCount")]
  public static extern int ISteamFriends_GetClanChatMemberCount(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetChatMemberByIndex")]
  public static extern IntPtr ISteamFriends_GetChatMemberByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SendClanChatMessage")]
  public static extern bool ISteamFriends_SendClanChatMessage(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetClanChatMessage")]
  public static extern int ISteamFriends_GetClanChatMessage(HandleRef jarg1, HandleRef jarg2, int jarg3, IntPtr jarg4, int jarg5, HandleRef jarg6, HandleRef jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_IsClanChatAdmin")]
  public static extern bool ISteamFriends_IsClanChatAdmin(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_IsClanChatWindowOpenInSteam")]
  public static extern bool ISteamFriends_IsClanChatWindowOpenInSteam(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_OpenClanChatWindowInSteam")]
  public static extern bool ISteamFriends_OpenClanChatWindowInSteam(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_CloseClanChatWindowInSteam")]
  public static extern bool ISteamFriends_CloseClanChatWindowInSteam(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_SetListenForFriendsMessages")]
  public static extern bool ISteamFriends_SetListenForFriendsMessages(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_ReplyToFriendMessage")]
  public static extern bool ISteamFriends_ReplyToFriendMessage(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamFriends_GetFriendMessage")]
  public static extern int ISteamFriends_GetFriendMessage(HandleRef jarg1, HandleRef jarg2, int jarg3, IntPtr jarg4, int jarg5, HandleRef jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamGameServer")]
  public static extern void delete_ISteamGameServer(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_InitGameServer")]
  public static extern bool ISteamGameServer_InitGameServer(HandleRef jarg1, uint jarg2, ushort jarg3, ushort jarg4, uint jarg5, uint jarg6, string jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetProduct")]
  public static extern void ISteamGameServer_SetProduct(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetGameDescription")]
  public static extern void ISteamGameServer_SetGameDescription(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetModDir")]
  public static extern void ISteamGameServer_SetModDir(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetDedicatedServer")]
  public static extern void ISteamGameServer_SetDedicatedServer(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_LogOn")]
  public static extern void ISteamGameServer_LogOn(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_LogOnAnonymous")]
  public static extern void ISteamGameServer_LogOnAnonymous(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_LogOff")]
  public static extern void ISteamGameServer_LogOff(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_BLoggedOn")]
  public static extern bool ISteamGameServer_BLoggedOn(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_BSecure")]
  public static extern bool ISteamGameServer_BSecure(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetSteamID")]
  public static extern IntPtr ISteamGameServer_GetSteamID(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_WasRestartRequested")]
  public static extern bool ISteamGameServer_WasRestartRequested(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetMaxPlayerCount")]
  public static extern void ISteamGameServer_SetMaxPlayerCount(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetBotPlayerCount")]
  public static extern void ISteamGameServer_SetBotPlayerCount(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetServerName")]
  public static extern void ISteamGameServer_SetServerName(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetMapName")]
  public static extern void ISteamGameServer_SetMapName(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetPasswordProtected")]
  public static extern void ISteamGameServer_SetPasswordProtected(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetSpectatorPort")]
  public static extern void ISteamGameServer_SetSpectatorPort(HandleRef jarg1, ushort jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetSpectatorServerName")]
  public static extern void ISteamGameServer_SetSpectatorServerName(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_ClearAllKeyValues")]
  public static extern void ISteamGameServer_ClearAllKeyValues(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetKeyValue")]
  public static extern void ISteamGameServer_SetKeyValue(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetGameTags")]
  public static extern void ISteamGameServer_SetGameTags(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetGameData")]
  public static extern void ISteamGameServer_SetGameData(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetRegion")]
  public static extern void ISteamGameServer_SetRegion(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SendUserConnectAndAuthenticate")]
  public static extern bool ISteamGameServer_SendUserConnectAndAuthenticate(HandleRef jarg1, uint jarg2, IntPtr jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_CreateUnauthenticatedUserConnection")]
  public static extern IntPtr ISteamGameServer_CreateUnauthenticatedUserConnection(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SendUserDisconnect")]
  public static extern void ISteamGameServer_SendUserDisconnect(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_BUpdateUserData")]
  public static extern bool ISteamGameServer_BUpdateUserData(HandleRef jarg1, HandleRef jarg2, string jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetAuthSessionTicket")]
  public static extern uint ISteamGameServer_GetAuthSessionTicket(HandleRef jarg1, IntPtr jarg2, int jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_BeginAuthSession")]
  public static extern int ISteamGameServer_BeginAuthSession(HandleRef jarg1, IntPtr jarg2, int jarg3, HandleRef jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_EndAuthSession")]
  public static extern void ISteamGameServer_EndAuthSession(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_CancelAuthTicket")]
  public static extern void ISteamGameServer_CancelAuthTicket(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_UserHasLicenseForApp")]
  public static extern int ISteamGameServer_UserHasLicenseForApp(HandleRef jarg1, HandleRef jarg2, uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_RequestUserGroupStatus")]
  public static extern bool ISteamGameServer_RequestUserGroupStatus(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetGameplayStats")]
  public static extern void ISteamGameServer_GetGameplayStats(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetServerReputation")]
  public static extern ulong ISteamGameServer_GetServerReputation(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetPublicIP")]
  public static extern uint ISteamGameServer_GetPublicIP(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_HandleIncomingPacket")]
  public static extern bool ISteamGameServer_HandleIncomingPacket(HandleRef jarg1, IntPtr jarg2, int jarg3, uint jarg4, ushort jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_GetNextOutgoingPacket")]
  public static extern int ISteamGameServer_GetNextOutgoingPacket(HandleRef jarg1, IntPtr jarg2, int jarg3, ref uint jarg4, ref ushort jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_EnableHeartbeats")]
  public static extern void ISteamGameServer_EnableHeartbeats(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_SetHeartbeatInterval")]
  public static extern void ISteamGameServer_SetHeartbeatInterval(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_ForceHeartbeat")]
  public static extern void ISteamGameServer_ForceHeartbeat(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_AssociateWithClan")]
  public static extern ulong ISteamGameServer_AssociateWithClan(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamGameServer_ComputeNewPlayerCompatibility")]
  public static extern ulong ISteamGameServer_ComputeNewPlayerCompatibility(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamHTTP")]
  public static extern void delete_ISteamHTTP(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_CreateHTTPRequest")]
  public static extern uint ISteamHTTP_CreateHTTPRequest(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SetHTTPRequestContextValue")]
  public static extern bool ISteamHTTP_SetHTTPRequestContextValue(HandleRef jarg1, uint jarg2, ulong jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SetHTTPRequestNetworkActivityTimeout")]
  public static extern bool ISteamHTTP_SetHTTPRequestNetworkActivityTimeout(HandleRef jarg1, uint jarg2, uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SetHTTPRequestHeaderValue")]
  public static extern bool ISteamHTTP_SetHTTPRequestHeaderValue(HandleRef jarg1, uint jarg2, string jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SetHTTPRequestGetOrPostParameter")]
  public static extern bool ISteamHTTP_SetHTTPRequestGetOrPostParameter(HandleRef jarg1, uint jarg2, string jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SendHTTPRequest")]
  public static extern bool ISteamHTTP_SendHTTPRequest(HandleRef jarg1, uint jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_DeferHTTPRequest")]
  public static extern bool ISteamHTTP_DeferHTTPRequest(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_PrioritizeHTTPRequest")]
  public static extern bool ISteamHTTP_PrioritizeHTTPRequest(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_GetHTTPResponseHeaderSize")]
  public static extern bool ISteamHTTP_GetHTTPResponseHeaderSize(HandleRef jarg1, uint jarg2, string jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_GetHTTPResponseHeaderValue")]
  public static extern bool ISteamHTTP_GetHTTPResponseHeaderValue(HandleRef jarg1, uint jarg2, string jarg3, HandleRef jarg4, uint jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_GetHTTPResponseBodySize")]
  public static extern bool ISteamHTTP_GetHTTPResponseBodySize(HandleRef jarg1, uint jarg2, ref uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_GetHTTPResponseBodyData")]
  public static extern bool ISteamHTTP_GetHTTPResponseBodyData(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_ReleaseHTTPRequest")]
  public static extern bool ISteamHTTP_ReleaseHTTPRequest(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_GetHTTPDownloadProgressPct")]
  public static extern bool ISteamHTTP_GetHTTPDownloadProgressPct(HandleRef jarg1, uint jarg2, ref float jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamHTTP_SetHTTPRequestRawPostBody")]
  public static extern bool ISteamHTTP_SetHTTPRequestRawPostBody(HandleRef jarg1, uint jarg2, string jarg3, HandleRef jarg4, uint jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmaking")]
  public static extern void delete_ISteamMatchmaking(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetFavoriteGameCount")]
  public static extern int ISteamMatchmaking_GetFavoriteGameCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetFavoriteGame")]
  public static extern bool ISteamMatchmaking_GetFavoriteGame(HandleRef jarg1, int jarg2, ref uint jarg3, ref uint jarg4, ref ushort jarg5, ref ushort jarg6, ref uint jarg7, ref uint jarg8);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddFavoriteGame")]
  public static extern int ISteamMatchmaking_AddFavoriteGame(HandleRef jarg1, uint jarg2, uint jarg3, ushort jarg4, ushort jarg5, uint jarg6, uint jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_RemoveFavoriteGame")]
  public static extern bool ISteamMatchmaking_RemoveFavoriteGame(HandleRef jarg1, uint jarg2, uint jarg3, ushort jarg4, ushort jarg5, uint jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_RequestLobbyList")]
  public static extern ulong ISteamMatchmaking_RequestLobbyList(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListStringFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListStringFilter(HandleRef jarg1, string jarg2, string jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListNumericalFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListNumericalFilter(HandleRef jarg1, string jarg2, int jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListNearValueFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListNearValueFilter(HandleRef jarg1, string jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListFilterSlotsAvailable")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListFilterSlotsAvailable(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListDistanceFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListDistanceFilter(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListResultCountFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListResultCountFilter(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_AddRequestLobbyListCompatibleMembersFilter")]
  public static extern void ISteamMatchmaking_AddRequestLobbyListCompatibleMembersFilter(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyByIndex")]
  public static extern IntPtr ISteamMatchmaking_GetLobbyByIndex(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_CreateLobby")]
  public static extern ulong ISteamMatchmaking_CreateLobby(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_JoinLobby")]
  public static extern ulong ISteamMatchmaking_JoinLobby(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_LeaveLobby")]
  public static extern void ISteamMatchmaking_LeaveLobby(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_InviteUserToLobby")]
  public static extern bool ISteamMatchmaking_InviteUserToLobby(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetNumLobbyMembers")]
  public static extern int ISteamMatchmaking_GetNumLobbyMembers(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyMemberByIndex")]
  public static extern IntPtr ISteamMatchmaking_GetLobbyMemberByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyData")]
  public static extern string ISteamMatchmaking_GetLobbyData(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyData")]
  public static extern bool ISteamMatchmaking_SetLobbyData(HandleRef jarg1, HandleRef jarg2, string jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyDataCount")]
  public static extern int ISteamMatchmaking_GetLobbyDataCount(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyDataByIndex")]
  public static extern bool ISteamMatchmaking_GetLobbyDataByIndex(HandleRef jarg1, HandleRef jarg2, int jarg3, string jarg4, int jarg5, string jarg6, int jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_DeleteLobbyData")]
  public static extern bool ISteamMatchmaking_DeleteLobbyData(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyMemberData")]
  public static extern string ISteamMatchmaking_GetLobbyMemberData(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyMemberData")]
  public static extern void ISteamMatchmaking_SetLobbyMemberData(HandleRef jarg1, HandleRef jarg2, string jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SendLobbyChatMsg")]
  public static extern bool ISteamMatchmaking_SendLobbyChatMsg(HandleRef jarg1, HandleRef jarg2, IntPtr jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyChatEntry")]
  public static extern int ISteamMatchmaking_GetLobbyChatEntry(HandleRef jarg1, HandleRef jarg2, int jarg3, HandleRef jarg4, IntPtr jarg5, int jarg6, HandleRef jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_RequestLobbyData")]
  public static extern bool ISteamMatchmaking_RequestLobbyData(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyGameServer")]
  public static extern void ISteamMatchmaking_SetLobbyGameServer(HandleRef jarg1, HandleRef jarg2, uint jarg3, ushort jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyGameServer")]
  public static extern bool ISteamMatchmaking_GetLobbyGameServer(HandleRef jarg1, HandleRef jarg2, ref uint jarg3, ref ushort jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyMemberLimit")]
  public static extern bool ISteamMatchmaking_SetLobbyMemberLimit(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyMemberLimit")]
  public static extern int ISteamMatchmaking_GetLobbyMemberLimit(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyType")]
  public static extern bool ISteamMatchmaking_SetLobbyType(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyJoinable")]
  public static extern bool ISteamMatchmaking_SetLobbyJoinable(HandleRef jarg1, HandleRef jarg2, bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_GetLobbyOwner")]
  public static extern IntPtr ISteamMatchmaking_GetLobbyOwner(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLobbyOwner")]
  public static extern bool ISteamMatchmaking_SetLobbyOwner(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmaking_SetLinkedLobby")]
  public static extern bool ISteamMatchmaking_SetLinkedLobby(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmakingPingResponse")]
  public static extern void delete_ISteamMatchmakingPingResponse(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingPingResponse_ServerResponded")]
  public static extern void ISteamMatchmakingPingResponse_ServerResponded(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingPingResponse_ServerFailedToRespond")]
  public static extern void ISteamMatchmakingPingResponse_ServerFailedToRespond(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmakingPlayersResponse")]
  public static extern void delete_ISteamMatchmakingPlayersResponse(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingPlayersResponse_AddPlayerToList")]
  public static extern void ISteamMatchmakingPlayersResponse_AddPlayerToList(HandleRef jarg1, string jarg2, int jarg3, float jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingPlayersResponse_PlayersFailedToRespond")]
  public static extern void ISteamMatchmakingPlayersResponse_PlayersFailedToRespond(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingPlayersResponse_PlayersRefreshComplete")]
  public static extern void ISteamMatchmakingPlayersResponse_PlayersRefreshComplete(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmakingRulesResponse")]
  public static extern void delete_ISteamMatchmakingRulesResponse(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingRulesResponse_RulesResponded")]
  public static extern void ISteamMatchmakingRulesResponse_RulesResponded(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingRulesResponse_RulesFailedToRespond")]
  public static extern void ISteamMatchmakingRulesResponse_RulesFailedToRespond(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingRulesResponse_RulesRefreshComplete")]
  public static extern void ISteamMatchmakingRulesResponse_RulesRefreshComplete(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmakingServerListResponse")]
  public static extern void delete_ISteamMatchmakingServerListResponse(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServerListResponse_ServerResponded")]
  public static extern void ISteamMatchmakingServerListResponse_ServerResponded(HandleRef jarg1, IntPtr jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServerListResponse_ServerFailedToRespond")]
  public static extern void ISteamMatchmakingServerListResponse_ServerFailedToRespond(HandleRef jarg1, IntPtr jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServerListResponse_RefreshComplete")]
  public static extern void ISteamMatchmakingServerListResponse_RefreshComplete(HandleRef jarg1, IntPtr jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamMatchmakingServers")]
  public static extern void delete_ISteamMatchmakingServers(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestInternetServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestInternetServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestLANServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestLANServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestFriendsServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestFriendsServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestFavoritesServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestFavoritesServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestHistoryServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestHistoryServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RequestSpectatorServerList")]
  public static extern IntPtr ISteamMatchmakingServers_RequestSpectatorServerList(HandleRef jarg1, uint jarg2, HandleRef jarg3, uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_ReleaseRequest")]
  public static extern void ISteamMatchmakingServers_ReleaseRequest(HandleRef jarg1, IntPtr jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_GetServerDetails")]
  public static extern IntPtr ISteamMatchmakingServers_GetServerDetails(HandleRef jarg1, IntPtr jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_CancelQuery")]
  public static extern void ISteamMatchmakingServers_CancelQuery(HandleRef jarg1, IntPtr jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RefreshQuery")]
  public static extern void ISteamMatchmakingServers_RefreshQuery(HandleRef jarg1, IntPtr jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_IsRefreshing")]
  public static extern bool ISteamMatchmakingServers_IsRefreshing(HandleRef jarg1, IntPtr jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_GetServerCount")]
  public static extern int ISteamMatchmakingServers_GetServerCount(HandleRef jarg1, IntPtr jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_RefreshServer")]
  public static extern void ISteamMatchmakingServers_RefreshServer(HandleRef jarg1, IntPtr jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_PingServer")]
  public static extern int ISteamMatchmakingServers_PingServer(HandleRef jarg1, uint jarg2, ushort jarg3, HandleRef jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_PlayerDetails")]
  public static extern int ISteamMatchmakingServers_PlayerDetails(HandleRef jarg1, uint jarg2, ushort jarg3, HandleRef jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_ServerRules")]
  public static extern int ISteamMatchmakingServers_ServerRules(HandleRef jarg1, uint jarg2, ushort jarg3, HandleRef jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamMatchmakingServers_CancelServerQuery")]
  public static extern void ISteamMatchmakingServers_CancelServerQuery(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamNetworking")]
  public static extern void delete_ISteamNetworking(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_SendP2PPacket__SWIG_0")]
  public static extern bool ISteamNetworking_SendP2PPacket__SWIG_0(HandleRef jarg1, HandleRef jarg2, IntPtr jarg3, uint jarg4, int jarg5, int jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_SendP2PPacket__SWIG_1")]
  public static extern bool ISteamNetworking_SendP2PPacket__SWIG_1(HandleRef jarg1, HandleRef jarg2, IntPtr jarg3, uint jarg4, int jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_IsP2PPacketAvailable__SWIG_0")]
  public static extern bool ISteamNetworking_IsP2PPacketAvailable__SWIG_0(HandleRef jarg1, ref uint jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_IsP2PPacketAvailable__SWIG_1")]
  public static extern bool ISteamNetworking_IsP2PPacketAvailable__SWIG_1(HandleRef jarg1, ref uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_ReadP2PPacket__SWIG_0")]
  public static extern bool ISteamNetworking_ReadP2PPacket__SWIG_0(HandleRef jarg1, IntPtr jarg2, uint jarg3, ref uint jarg4, HandleRef jarg5, int jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_ReadP2PPacket__SWIG_1")]
  public static extern bool ISteamNetworking_ReadP2PPacket__SWIG_1(HandleRef jarg1, IntPtr jarg2, uint jarg3, ref uint jarg4, HandleRef jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_AcceptP2PSessionWithUser")]
  public static extern bool ISteamNetworking_AcceptP2PSessionWithUser(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_CloseP2PSessionWithUser")]
  public static extern bool ISteamNetworking_CloseP2PSessionWithUser(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_CloseP2PChannelWithUser")]
  public static extern bool ISteamNetworking_CloseP2PChannelWithUser(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_GetP2PSessionState")]
  public static extern bool ISteamNetworking_GetP2PSessionState(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_AllowP2PPacketRelay")]
  public static extern bool ISteamNetworking_AllowP2PPacketRelay(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_CreateListenSocket")]
  public static extern uint ISteamNetworking_CreateListenSocket(HandleRef jarg1, int jarg2, uint jarg3, ushort jarg4, bool jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_CreateP2PConnectionSocket")]
  public static extern uint ISteamNetworking_CreateP2PConnectionSocket(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, bool jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_CreateConnectionSocket")]
  public static extern uint ISteamNetworking_CreateConnectionSocket(HandleRef jarg1, uint jarg2, ushort jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_DestroySocket")]
  public static extern bool ISteamNetworking_DestroySocket(HandleRef jarg1, uint jarg2, bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_DestroyListenSocket")]
  public static extern bool ISteamNetworking_DestroyListenSocket(HandleRef jarg1, uint jarg2, bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_SendDataOnSocket")]
  public static extern bool ISteamNetworking_SendDataOnSocket(HandleRef jarg1, uint jarg2, IntPtr jarg3, uint jarg4, bool jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_IsDataAvailableOnSocket")]
  public static extern bool ISteamNetworking_IsDataAvailableOnSocket(HandleRef jarg1, uint jarg2, ref uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_RetrieveDataFromSocket")]
  public static extern bool ISteamNetworking_RetrieveDataFromSocket(HandleRef jarg1, uint jarg2, IntPtr jarg3, uint jarg4, ref uint jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_IsDataAvailable")]
  public static extern bool ISteamNetworking_IsDataAvailable(HandleRef jarg1, uint jarg2, ref uint jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_RetrieveData")]
  public static extern bool ISteamNetworking_RetrieveData(HandleRef jarg1, uint jarg2, IntPtr jarg3, uint jarg4, ref uint jarg5, ref uint jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_GetSocketInfo")]
  public static extern bool ISteamNetworking_GetSocketInfo(HandleRef jarg1, uint jarg2, HandleRef jarg3, ref int jarg4, ref uint jarg5, ref ushort jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_GetListenSocketInfo")]
  public static extern bool ISteamNetworking_GetListenSocketInfo(HandleRef jarg1, uint jarg2, ref uint jarg3, ref ushort jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_GetSocketConnectionType")]
  public static extern int ISteamNetworking_GetSocketConnectionType(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamNetworking_GetMaxPacketSize")]
  public static extern int ISteamNetworking_GetMaxPacketSize(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamRemoteStorage")]
  public static extern void delete_ISteamRemoteStorage(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileWrite")]
  public static extern bool ISteamRemoteStorage_FileWrite(HandleRef jarg1, string jarg2, IntPtr jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileRead")]
  public static extern int ISteamRemoteStorage_FileRead(HandleRef jarg1, string jarg2, IntPtr jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileForget")]
  public static extern bool ISteamRemoteStorage_FileForget(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileDelete")]
  public static extern bool ISteamRemoteStorage_FileDelete(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileShare")]
  public static extern ulong ISteamRemoteStorage_FileShare(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_SetSyncPlatforms")]
  public static extern bool ISteamRemoteStorage_SetSyncPlatforms(HandleRef jarg1, string jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FileExists")]
  public static extern bool ISteamRemoteStorage_FileExists(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_FilePersisted")]
  public static extern bool ISteamRemoteStorage_FilePersisted(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetFileSize")]
  public static extern int ISteamRemoteStorage_GetFileSize(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetFileTimestamp")]
  public static extern long ISteamRemoteStorage_GetFileTimestamp(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetSyncPlatforms")]
  public static extern int ISteamRemoteStorage_GetSyncPlatforms(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetFileCount")]
  public static extern int ISteamRemoteStorage_GetFileCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetFileNameAndSize")]
  public static extern string ISteamRemoteStorage_GetFileNameAndSize(HandleRef jarg1, int jarg2, ref int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetQuota")]
  public static extern bool ISteamRemoteStorage_GetQuota(HandleRef jarg1, ref int jarg2, ref int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_IsCloudEnabledForAccount")]
  public static extern bool ISteamRemoteStorage_IsCloudEnabledForAccount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_IsCloudEnabledForApp")]
  public static extern bool ISteamRemoteStorage_IsCloudEnabledForApp(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_SetCloudEnabledForApp")]
  public static extern void ISteamRemoteStorage_SetCloudEnabledForApp(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_UGCDownload")]
  public static extern ulong ISteamRemoteStorage_UGCDownload(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetUGCDetails")]
  public static extern bool ISteamRemoteStorage_GetUGCDetails(HandleRef jarg1, ulong jarg2, ref uint jarg3, HandleRef jarg4, ref int jarg5, HandleRef jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_UGCRead")]
  public static extern int ISteamRemoteStorage_UGCRead(HandleRef jarg1, ulong jarg2, IntPtr jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetCachedUGCCount")]
  public static extern int ISteamRemoteStorage_GetCachedUGCCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetCachedUGCHandle")]
  public static extern ulong ISteamRemoteStorage_GetCachedUGCHandle(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_PublishFile")]
  public static extern ulong ISteamRemoteStorage_PublishFile(HandleRef jarg1, string jarg2, string jarg3, uint jarg4, string jarg5, string jarg6, int jarg7, HandleRef jarg8);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_PublishWorkshopFile")]
  public static extern ulong ISteamRemoteStorage_PublishWorkshopFile(HandleRef jarg1, string jarg2, string jarg3, uint jarg4, string jarg5, string jarg6, HandleRef jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_UpdatePublishedFile")]
  public static extern ulong ISteamRemoteStorage_UpdatePublishedFile(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_GetPublishedFileDetails")]
  public static extern ulong ISteamRemoteStorage_GetPublishedFileDetails(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_DeletePublishedFile")]
  public static extern ulong ISteamRemoteStorage_DeletePublishedFile(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_EnumerateUserPublishedFiles")]
  public static extern ulong ISteamRemoteStorage_EnumerateUserPublishedFiles(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_SubscribePublishedFile")]
  public static extern ulong ISteamRemoteStorage_SubscribePublishedFile(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_EnumerateUserSubscribedFiles")]
  public static extern ulong ISteamRemoteStorage_EnumerateUserSubscribedFiles(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamRemoteStorage_UnsubscribePublishedFile")]
  public static extern ulong ISteamRemoteStorage_UnsubscribePublishedFile(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamScreenshots")]
  public static extern void delete_ISteamScreenshots(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_WriteScreenshot")]
  public static extern uint ISteamScreenshots_WriteScreenshot(HandleRef jarg1, IntPtr jarg2, uint jarg3, int jarg4, int jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_AddScreenshotToLibrary")]
  public static extern uint ISteamScreenshots_AddScreenshotToLibrary(HandleRef jarg1, string jarg2, string jarg3, int jarg4, int jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_TriggerScreenshot")]
  public static extern void ISteamScreenshots_TriggerScreenshot(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_HookScreenshots")]
  public static extern void ISteamScreenshots_HookScreenshots(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_SetLocation")]
  public static extern bool ISteamScreenshots_SetLocation(HandleRef jarg1, uint jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamScreenshots_TagUser")]
  public static extern bool ISteamScreenshots_TagUser(HandleRef jarg1, uint jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamUser")]
  public static extern void delete_ISteamUser(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetHSteamUser")]
  public static extern int ISteamUser_GetHSteamUser(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_BLoggedOn")]
  public static extern bool ISteamUser_BLoggedOn(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetSteamID")]
  public static extern IntPtr ISteamUser_GetSteamID(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_InitiateGameConnection")]
  public static extern int ISteamUser_InitiateGameConnection(HandleRef jarg1, IntPtr jarg2, int jarg3, HandleRef jarg4, uint jarg5, ushort jarg6, bool jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_TerminateGameConnection")]
  public static extern void ISteamUser_TerminateGameConnection(HandleRef jarg1, uint jarg2, ushort jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_TrackAppUsageEvent__SWIG_0")]
  public static extern void ISteamUser_TrackAppUsageEvent__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, string jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_TrackAppUsageEvent__SWIG_1")]
  public static extern void ISteamUser_TrackAppUsageEvent__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetUserDataFolder")]
  public static extern bool ISteamUser_GetUserDataFolder(HandleRef jarg1, string jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_StartVoiceRecording")]
  public static extern void ISteamUser_StartVoiceRecording(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_StopVoiceRecording")]
  public static extern void ISteamUser_StopVoiceRecording(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetAvailableVoice")]
  public static extern int ISteamUser_GetAvailableVoice(HandleRef jarg1, ref uint jarg2, ref uint jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetVoice")]
  public static extern int ISteamUser_GetVoice(HandleRef jarg1, bool jarg2, IntPtr jarg3, uint jarg4, ref uint jarg5, bool jarg6, IntPtr jarg7, uint jarg8, ref uint jarg9, uint jarg10);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_DecompressVoice")]
  public static extern int ISteamUser_DecompressVoice(HandleRef jarg1, IntPtr jarg2, uint jarg3, IntPtr jarg4, uint jarg5, ref uint jarg6, uint jarg7);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetVoiceOptimalSampleRate")]
  public static extern uint ISteamUser_GetVoiceOptimalSampleRate(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetAuthSessionTicket")]
  public static extern uint ISteamUser_GetAuthSessionTicket(HandleRef jarg1, IntPtr jarg2, int jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_BeginAuthSession")]
  public static extern int ISteamUser_BeginAuthSession(HandleRef jarg1, IntPtr jarg2, int jarg3, HandleRef jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_EndAuthSession")]
  public static extern void ISteamUser_EndAuthSession(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_CancelAuthTicket")]
  public static extern void ISteamUser_CancelAuthTicket(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_UserHasLicenseForApp")]
  public static extern int ISteamUser_UserHasLicenseForApp(HandleRef jarg1, HandleRef jarg2, uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_BIsBehindNAT")]
  public static extern bool ISteamUser_BIsBehindNAT(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_AdvertiseGame")]
  public static extern void ISteamUser_AdvertiseGame(HandleRef jarg1, HandleRef jarg2, uint jarg3, ushort jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_RequestEncryptedAppTicket")]
  public static extern ulong ISteamUser_RequestEncryptedAppTicket(HandleRef jarg1, IntPtr jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUser_GetEncryptedAppTicket")]
  public static extern bool ISteamUser_GetEncryptedAppTicket(HandleRef jarg1, IntPtr jarg2, int jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamUserStats")]
  public static extern void delete_ISteamUserStats(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_RequestCurrentStats")]
  public static extern bool ISteamUserStats_RequestCurrentStats(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetStat__SWIG_0")]
  public static extern bool ISteamUserStats_GetStat__SWIG_0(HandleRef jarg1, string jarg2, ref int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetStat__SWIG_1")]
  public static extern bool ISteamUserStats_GetStat__SWIG_1(HandleRef jarg1, string jarg2, ref float jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_SetStat__SWIG_0")]
  public static extern bool ISteamUserStats_SetStat__SWIG_0(HandleRef jarg1, string jarg2, int jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_SetStat__SWIG_1")]
  public static extern bool ISteamUserStats_SetStat__SWIG_1(HandleRef jarg1, string jarg2, float jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_UpdateAvgRateStat")]
  public static extern bool ISteamUserStats_UpdateAvgRateStat(HandleRef jarg1, string jarg2, float jarg3, double jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetAchievement")]
  public static extern bool ISteamUserStats_GetAchievement(HandleRef jarg1, string jarg2, ref bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_SetAchievement")]
  public static extern bool ISteamUserStats_SetAchievement(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_ClearAchievement")]
  public static extern bool ISteamUserStats_ClearAchievement(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetAchievementAndUnlockTime")]
  public static extern bool ISteamUserStats_GetAchievementAndUnlockTime(HandleRef jarg1, string jarg2, ref bool jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_StoreStats")]
  public static extern bool ISteamUserStats_StoreStats(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetAchievementIcon")]
  public static extern int ISteamUserStats_GetAchievementIcon(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetAchievementDisplayAttribute")]
  public static extern string ISteamUserStats_GetAchievementDisplayAttribute(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_IndicateAchievementProgress")]
  public static extern bool ISteamUserStats_IndicateAchievementProgress(HandleRef jarg1, string jarg2, uint jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_RequestUserStats")]
  public static extern ulong ISteamUserStats_RequestUserStats(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetUserStat__SWIG_0")]
  public static extern bool ISteamUserStats_GetUserStat__SWIG_0(HandleRef jarg1, HandleRef jarg2, string jarg3, ref int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetUserStat__SWIG_1")]
  public static extern bool ISteamUserStats_GetUserStat__SWIG_1(HandleRef jarg1, HandleRef jarg2, string jarg3, ref float jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetUserAchievement")]
  public static extern bool ISteamUserStats_GetUserAchievement(HandleRef jarg1, HandleRef jarg2, string jarg3, ref bool jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetUserAchievementAndUnlockTime")]
  public static extern bool ISteamUserStats_GetUserAchievementAndUnlockTime(HandleRef jarg1, HandleRef jarg2, string jarg3, ref bool jarg4, ref uint jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_ResetAllStats")]
  public static extern bool ISteamUserStats_ResetAllStats(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_FindOrCreateLeaderboard")]
  public static extern ulong ISteamUserStats_FindOrCreateLeaderboard(HandleRef jarg1, string jarg2, int jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_FindLeaderboard")]
  public static extern ulong ISteamUserStats_FindLeaderboard(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetLeaderboardName")]
  public static extern string ISteamUserStats_GetLeaderboardName(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetLeaderboardEntryCount")]
  public static extern int ISteamUserStats_GetLeaderboardEntryCount(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetLeaderboardSortMethod")]
  public static extern int ISteamUserStats_GetLeaderboardSortMethod(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetLeaderboardDisplayType")]
  public static extern int ISteamUserStats_GetLeaderboardDisplayType(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_DownloadLeaderboardEntries")]
  public static extern ulong ISteamUserStats_DownloadLeaderboardEntries(HandleRef jarg1, ulong jarg2, int jarg3, int jarg4, int jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_DownloadLeaderboardEntriesForUsers")]
  public static extern ulong ISteamUserStats_DownloadLeaderboardEntriesForUsers(HandleRef jarg1, ulong jarg2, HandleRef jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetDownloadedLeaderboardEntry")]
  public static extern bool ISteamUserStats_GetDownloadedLeaderboardEntry(HandleRef jarg1, ulong jarg2, int jarg3, HandleRef jarg4, ref int jarg5, int jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_UploadLeaderboardScore")]
  public static extern ulong ISteamUserStats_UploadLeaderboardScore(HandleRef jarg1, ulong jarg2, int jarg3, int jarg4, ref int jarg5, int jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_AttachLeaderboardUGC")]
  public static extern ulong ISteamUserStats_AttachLeaderboardUGC(HandleRef jarg1, ulong jarg2, ulong jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetNumberOfCurrentPlayers")]
  public static extern ulong ISteamUserStats_GetNumberOfCurrentPlayers(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_RequestGlobalAchievementPercentages")]
  public static extern ulong ISteamUserStats_RequestGlobalAchievementPercentages(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetMostAchievedAchievementInfo")]
  public static extern int ISteamUserStats_GetMostAchievedAchievementInfo(HandleRef jarg1, string jarg2, uint jarg3, ref float jarg4, ref bool jarg5);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetNextMostAchievedAchievementInfo")]
  public static extern int ISteamUserStats_GetNextMostAchievedAchievementInfo(HandleRef jarg1, int jarg2, string jarg3, uint jarg4, ref float jarg5, ref bool jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetAchievementAchievedPercent")]
  public static extern bool ISteamUserStats_GetAchievementAchievedPercent(HandleRef jarg1, string jarg2, ref float jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_RequestGlobalStats")]
  public static extern ulong ISteamUserStats_RequestGlobalStats(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetGlobalStat__SWIG_0")]
  public static extern bool ISteamUserStats_GetGlobalStat__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetGlobalStat__SWIG_1")]
  public static extern bool ISteamUserStats_GetGlobalStat__SWIG_1(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetGlobalStatHistory__SWIG_0")]
  public static extern int ISteamUserStats_GetGlobalStatHistory__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUserStats_GetGlobalStatHistory__SWIG_1")]
  public static extern int ISteamUserStats_GetGlobalStatHistory__SWIG_1(HandleRef jarg1, string jarg2, HandleRef jarg3, uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_ISteamUtils")]
  public static extern void delete_ISteamUtils(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetSecondsSinceAppActive")]
  public static extern uint ISteamUtils_GetSecondsSinceAppActive(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetSecondsSinceComputerActive")]
  public static extern uint ISteamUtils_GetSecondsSinceComputerActive(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetConnectedUniverse")]
  public static extern int ISteamUtils_GetConnectedUniverse(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetServerRealTime")]
  public static extern uint ISteamUtils_GetServerRealTime(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetIPCountry")]
  public static extern string ISteamUtils_GetIPCountry(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetImageSize")]
  public static extern bool ISteamUtils_GetImageSize(HandleRef jarg1, int jarg2, ref uint jarg3, ref uint jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetImageRGBA")]
  public static extern bool ISteamUtils_GetImageRGBA(HandleRef jarg1, int jarg2, HandleRef jarg3, int jarg4);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetCSERIPPort")]
  public static extern bool ISteamUtils_GetCSERIPPort(HandleRef jarg1, ref uint jarg2, ref ushort jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetCurrentBatteryPower")]
  public static extern byte ISteamUtils_GetCurrentBatteryPower(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetAppID")]
  public static extern uint ISteamUtils_GetAppID(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_SetOverlayNotificationPosition")]
  public static extern void ISteamUtils_SetOverlayNotificationPosition(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_IsAPICallCompleted")]
  public static extern bool ISteamUtils_IsAPICallCompleted(HandleRef jarg1, ulong jarg2, ref bool jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetAPICallFailureReason")]
  public static extern int ISteamUtils_GetAPICallFailureReason(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetAPICallResult")]
  public static extern bool ISteamUtils_GetAPICallResult(HandleRef jarg1, ulong jarg2, IntPtr jarg3, int jarg4, int jarg5, ref bool jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_RunFrame")]
  public static extern void ISteamUtils_RunFrame(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_GetIPCCallCount")]
  public static extern uint ISteamUtils_GetIPCCallCount(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_SetWarningMessageHook")]
  public static extern void ISteamUtils_SetWarningMessageHook(HandleRef jarg1, SteamAPIWarningMessageCallback jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_IsOverlayEnabled")]
  public static extern bool ISteamUtils_IsOverlayEnabled(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_BOverlayNeedsPresent")]
  public static extern bool ISteamUtils_BOverlayNeedsPresent(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ISteamUtils_CheckFileSignature")]
  public static extern ulong ISteamUtils_CheckFileSignature(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_JoinClanChatRoomCompletionResult_t")]
  public static extern IntPtr new_JoinClanChatRoomCompletionResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_JoinClanChatRoomCompletionResult_t_k_iCallback_get")]
  public static extern int JoinClanChatRoomCompletionResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_JoinClanChatRoomCompletionResult_t")]
  public static extern void delete_JoinClanChatRoomCompletionResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_set")]
  public static extern void JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_get")]
  public static extern IntPtr JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_set")]
  public static extern void JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_get")]
  public static extern int JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageAppSyncProgress_t")]
  public static extern IntPtr new_RemoteStorageAppSyncProgress_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_k_iCallback_get")]
  public static extern int RemoteStorageAppSyncProgress_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageAppSyncProgress_t")]
  public static extern void delete_RemoteStorageAppSyncProgress_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_get")]
  public static extern string RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_set")]
  public static extern void RemoteStorageAppSyncProgress_t_m_rgchCurrentFile_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_nAppID_get")]
  public static extern uint RemoteStorageAppSyncProgress_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_nAppID_set")]
  public static extern void RemoteStorageAppSyncProgress_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_get")]
  public static extern uint RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_set")]
  public static extern void RemoteStorageAppSyncProgress_t_m_uBytesTransferredThisChunk_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_get")]
  public static extern double RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_set")]
  public static extern void RemoteStorageAppSyncProgress_t_m_dAppPercentComplete_set(HandleRef jarg1, double jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_bUploading_get")]
  public static extern bool RemoteStorageAppSyncProgress_t_m_bUploading_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncProgress_t_m_bUploading_set")]
  public static extern void RemoteStorageAppSyncProgress_t_m_bUploading_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageAppSyncStatusCheck_t")]
  public static extern IntPtr new_RemoteStorageAppSyncStatusCheck_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncStatusCheck_t_k_iCallback_get")]
  public static extern int RemoteStorageAppSyncStatusCheck_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageAppSyncStatusCheck_t")]
  public static extern void delete_RemoteStorageAppSyncStatusCheck_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncStatusCheck_t_m_nAppID_get")]
  public static extern uint RemoteStorageAppSyncStatusCheck_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncStatusCheck_t_m_nAppID_set")]
  public static extern void RemoteStorageAppSyncStatusCheck_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncStatusCheck_t_m_eResult_get")]
  public static extern int RemoteStorageAppSyncStatusCheck_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncStatusCheck_t_m_eResult_set")]
  public static extern void RemoteStorageAppSyncStatusCheck_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageAppSyncedClient_t")]
  public static extern IntPtr new_RemoteStorageAppSyncedClient_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_k_iCallback_get")]
  public static extern int RemoteStorageAppSyncedClient_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageAppSyncedClient_t")]
  public static extern void delete_RemoteStorageAppSyncedClient_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_nAppID_get")]
  public static extern uint RemoteStorageAppSyncedClient_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_nAppID_set")]
  public static extern void RemoteStorageAppSyncedClient_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_eResult_get")]
  public static extern int RemoteStorageAppSyncedClient_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_eResult_set")]
  public static extern void RemoteStorageAppSyncedClient_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_unNumDownloads_get")]
  public static extern int RemoteStorageAppSyncedClient_t_m_unNumDownloads_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedClient_t_m_unNumDownloads_set")]
  public static extern void RemoteStorageAppSyncedClient_t_m_unNumDownloads_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageAppSyncedServer_t")]
  public static extern IntPtr new_RemoteStorageAppSyncedServer_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_k_iCallback_get")]
  public static extern int RemoteStorageAppSyncedServer_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageAppSyncedServer_t")]
  public static extern void delete_RemoteStorageAppSyncedServer_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_nAppID_get")]
  public static extern uint RemoteStorageAppSyncedServer_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_nAppID_set")]
  public static extern void RemoteStorageAppSyncedServer_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_eResult_get")]
  public static extern int RemoteStorageAppSyncedServer_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_eResult_set")]
  public static extern void RemoteStorageAppSyncedServer_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_unNumUploads_get")]
  public static extern int RemoteStorageAppSyncedServer_t_m_unNumUploads_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageAppSyncedServer_t_m_unNumUploads_set")]
  public static extern void RemoteStorageAppSyncedServer_t_m_unNumUploads_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageConflictResolution_t")]
  public static extern IntPtr new_RemoteStorageConflictResolution_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageConflictResolution_t_k_iCallback_get")]
  public static extern int RemoteStorageConflictResolution_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageConflictResolution_t")]
  public static extern void delete_RemoteStorageConflictResolution_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageConflictResolution_t_m_nAppID_get")]
  public static extern uint RemoteStorageConflictResolution_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageConflictResolution_t_m_nAppID_set")]
  public static extern void RemoteStorageConflictResolution_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageConflictResolution_t_m_eResult_get")]
  public static extern int RemoteStorageConflictResolution_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageConflictResolution_t_m_eResult_set")]
  public static extern void RemoteStorageConflictResolution_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageDeletePublishedFileResult_t")]
  public static extern IntPtr new_RemoteStorageDeletePublishedFileResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDeletePublishedFileResult_t_k_iCallback_get")]
  public static extern int RemoteStorageDeletePublishedFileResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageDeletePublishedFileResult_t")]
  public static extern void delete_RemoteStorageDeletePublishedFileResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDeletePublishedFileResult_t_m_eResult_get")]
  public static extern int RemoteStorageDeletePublishedFileResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDeletePublishedFileResult_t_m_eResult_set")]
  public static extern void RemoteStorageDeletePublishedFileResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_get")]
  public static extern ulong RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_set")]
  public static extern void RemoteStorageDeletePublishedFileResult_t_m_nPublishedFileId_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageDownloadUGCResult_t")]
  public static extern IntPtr new_RemoteStorageDownloadUGCResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_k_iCallback_get")]
  public static extern int RemoteStorageDownloadUGCResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageDownloadUGCResult_t")]
  public static extern void delete_RemoteStorageDownloadUGCResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_eResult_get")]
  public static extern int RemoteStorageDownloadUGCResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_eResult_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_hFile_get")]
  public static extern ulong RemoteStorageDownloadUGCResult_t_m_hFile_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_hFile_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_hFile_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_nAppID_get")]
  public static extern uint RemoteStorageDownloadUGCResult_t_m_nAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_nAppID_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_nAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_get")]
  public static extern int RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_nSizeInBytes_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_pchFileName_get")]
  public static extern string RemoteStorageDownloadUGCResult_t_m_pchFileName_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_pchFileName_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_pchFileName_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_get")]
  public static extern ulong RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_set")]
  public static extern void RemoteStorageDownloadUGCResult_t_m_ulSteamIDOwner_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageEnumerateUserPublishedFilesResult_t")]
  public static extern IntPtr new_RemoteStorageEnumerateUserPublishedFilesResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_k_iCallback_get")]
  public static extern int RemoteStorageEnumerateUserPublishedFilesResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageEnumerateUserPublishedFilesResult_t")]
  public static extern void delete_RemoteStorageEnumerateUserPublishedFilesResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_get")]
  public static extern int RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_set")]
  public static extern void RemoteStorageEnumerateUserPublishedFilesResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_get")]
  public static extern int RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_set")]
  public static extern void RemoteStorageEnumerateUserPublishedFilesResult_t_m_nResultsReturned_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_get")]
  public static extern int RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_set")]
  public static extern void RemoteStorageEnumerateUserPublishedFilesResult_t_m_nTotalResultCount_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_get")]
  public static extern IntPtr RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_set")]
  public static extern void RemoteStorageEnumerateUserPublishedFilesResult_t_m_rgPublishedFileId_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageEnumerateUserSubscribedFilesResult_t")]
  public static extern IntPtr new_RemoteStorageEnumerateUserSubscribedFilesResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_k_iCallback_get")]
  public static extern int RemoteStorageEnumerateUserSubscribedFilesResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageEnumerateUserSubscribedFilesResult_t")]
  public static extern void delete_RemoteStorageEnumerateUserSubscribedFilesResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_get")]
  public static extern int RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_set")]
  public static extern void RemoteStorageEnumerateUserSubscribedFilesResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_get")]
  public static extern int RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_set")]
  public static extern void RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nResultsReturned_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_get")]
  public static extern int RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_set")]
  public static extern void RemoteStorageEnumerateUserSubscribedFilesResult_t_m_nTotalResultCount_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_get")]
  public static extern IntPtr RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_set")]
  public static extern void RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgPublishedFileId_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_get")]
  public static extern IntPtr RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_set")]
  public static extern void RemoteStorageEnumerateUserSubscribedFilesResult_t_m_rgRTimeSubscribed_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageFileShareResult_t")]
  public static extern IntPtr new_RemoteStorageFileShareResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageFileShareResult_t_k_iCallback_get")]
  public static extern int RemoteStorageFileShareResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageFileShareResult_t")]
  public static extern void delete_RemoteStorageFileShareResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageFileShareResult_t_m_eResult_get")]
  public static extern int RemoteStorageFileShareResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageFileShareResult_t_m_eResult_set")]
  public static extern void RemoteStorageFileShareResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageFileShareResult_t_m_hFile_get")]
  public static extern ulong RemoteStorageFileShareResult_t_m_hFile_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageFileShareResult_t_m_hFile_set")]
  public static extern void RemoteStorageFileShareResult_t_m_hFile_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageGetPublishedFileDetailsResult_t")]
  public static extern IntPtr new_RemoteStorageGetPublishedFileDetailsResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_k_iCallback_get")]
  public static extern int RemoteStorageGetPublishedFileDetailsResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageGetPublishedFileDetailsResult_t")]
  public static extern void delete_RemoteStorageGetPublishedFileDetailsResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_get")]
  public static extern int RemoteStorageGetPublishedFileDetailsResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_get")]
  public static extern ulong RemoteStorageGetPublishedFileDetailsResult_t_m_nPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_get")]
  public static extern uint RemoteStorageGetPublishedFileDetailsResult_t_m_nCreatorAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_get")]
  public static extern uint RemoteStorageGetPublishedFileDetailsResult_t_m_nConsumerAppID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_get")]
  public static extern string RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTitle_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_get")]
  public static extern string RemoteStorageGetPublishedFileDetailsResult_t_m_rgchDescription_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_get")]
  public static extern ulong RemoteStorageGetPublishedFileDetailsResult_t_m_hFile_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_get")]
  public static extern ulong RemoteStorageGetPublishedFileDetailsResult_t_m_hPreviewFile_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_get")]
  public static extern ulong RemoteStorageGetPublishedFileDetailsResult_t_m_ulSteamIDOwner_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_get")]
  public static extern uint RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeCreated_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_set(HandleRef jarg1, uint jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_get")]
  public static extern uint RemoteStorageGetPublishedFileDetailsResult_t_m_rtimeUpdated_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_get")]
  public static extern int RemoteStorageGetPublishedFileDetailsResult_t_m_eVisibility_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_get")]
  public static extern bool RemoteStorageGetPublishedFileDetailsResult_t_m_bBanned_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_get")]
  public static extern string RemoteStorageGetPublishedFileDetailsResult_t_m_rgchTags_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_set(HandleRef jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_get")]
  public static extern bool RemoteStorageGetPublishedFileDetailsResult_t_m_bTagsTruncated_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_set")]
  public static extern void RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_set(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_get")]
  public static extern string RemoteStorageGetPublishedFileDetailsResult_t_m_pchFileName_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStoragePublishFileResult_t")]
  public static extern IntPtr new_RemoteStoragePublishFileResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStoragePublishFileResult_t_k_iCallback_get")]
  public static extern int RemoteStoragePublishFileResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStoragePublishFileResult_t")]
  public static extern void delete_RemoteStoragePublishFileResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStoragePublishFileResult_t_m_eResult_set")]
  public static extern void RemoteStoragePublishFileResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStoragePublishFileResult_t_m_eResult_get")]
  public static extern int RemoteStoragePublishFileResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStoragePublishFileResult_t_m_nPublishedFileId_set")]
  public static extern void RemoteStoragePublishFileResult_t_m_nPublishedFileId_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStoragePublishFileResult_t_m_nPublishedFileId_get")]
  public static extern ulong RemoteStoragePublishFileResult_t_m_nPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageSubscribePublishedFileResult_t")]
  public static extern IntPtr new_RemoteStorageSubscribePublishedFileResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageSubscribePublishedFileResult_t_k_iCallback_get")]
  public static extern int RemoteStorageSubscribePublishedFileResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageSubscribePublishedFileResult_t")]
  public static extern void delete_RemoteStorageSubscribePublishedFileResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageSubscribePublishedFileResult_t_m_eResult_set")]
  public static extern void RemoteStorageSubscribePublishedFileResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageSubscribePublishedFileResult_t_m_eResult_get")]
  public static extern int RemoteStorageSubscribePublishedFileResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageUnsubscribePublishedFileResult_t")]
  public static extern IntPtr new_RemoteStorageUnsubscribePublishedFileResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUnsubscribePublishedFileResult_t_k_iCallback_get")]
  public static extern int RemoteStorageUnsubscribePublishedFileResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageUnsubscribePublishedFileResult_t")]
  public static extern void delete_RemoteStorageUnsubscribePublishedFileResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_set")]
  public static extern void RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_get")]
  public static extern int RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_0")]
  public static extern IntPtr new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_0();

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_1")]
  public static extern IntPtr new_RemoteStorageUpdatePublishedFileRequest_t__SWIG_1(ulong jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageUpdatePublishedFileRequest_t")]
  public static extern void delete_RemoteStorageUpdatePublishedFileRequest_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetPublishedFileId")]
  public static extern ulong RemoteStorageUpdatePublishedFileRequest_t_GetPublishedFileId(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetFile")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetFile(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetFile")]
  public static extern string RemoteStorageUpdatePublishedFileRequest_t_GetFile(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdateFile")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdateFile(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetPreviewFile")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetPreviewFile(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetPreviewFile")]
  public static extern string RemoteStorageUpdatePublishedFileRequest_t_GetPreviewFile(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdatePreviewFile")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdatePreviewFile(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetTitle")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetTitle(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetTitle")]
  public static extern string RemoteStorageUpdatePublishedFileRequest_t_GetTitle(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdateTitle")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdateTitle(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetDescription")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetDescription(HandleRef jarg1, string jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetDescription")]
  public static extern string RemoteStorageUpdatePublishedFileRequest_t_GetDescription(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdateDescription")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdateDescription(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetVisibility")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetVisibility(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetVisibility")]
  public static extern int RemoteStorageUpdatePublishedFileRequest_t_GetVisibility(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdateVisibility")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdateVisibility(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_SetTags")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_SetTags(HandleRef jarg1, HandleRef jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetTags")]
  public static extern IntPtr RemoteStorageUpdatePublishedFileRequest_t_GetTags(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_BUpdateTags")]
  public static extern bool RemoteStorageUpdatePublishedFileRequest_t_BUpdateTags(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_GetTagsPointer")]
  public static extern IntPtr RemoteStorageUpdatePublishedFileRequest_t_GetTagsPointer(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileRequest_t_Initialize")]
  public static extern void RemoteStorageUpdatePublishedFileRequest_t_Initialize(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_new_RemoteStorageUpdatePublishedFileResult_t")]
  public static extern IntPtr new_RemoteStorageUpdatePublishedFileResult_t();

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileResult_t_k_iCallback_get")]
  public static extern int RemoteStorageUpdatePublishedFileResult_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_RemoteStorageUpdatePublishedFileResult_t")]
  public static extern void delete_RemoteStorageUpdatePublishedFileResult_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileResult_t_m_eResult_set")]
  public static extern void RemoteStorageUpdatePublishedFileResult_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileResult_t_m_eResult_get")]
  public static extern int RemoteStorageUpdatePublishedFileResult_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_set")]
  public static extern void RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_get")]
  public static extern ulong RemoteStorageUpdatePublishedFileResult_t_m_nPublishedFileId_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_QUERY_PORT_NOT_INITIALIZED_get")]
  public static extern int QUERY_PORT_NOT_INITIALIZED_get();

  [DllImport("SteamMono", EntryPoint="CSharp_QUERY_PORT_ERROR_get")]
  public static extern int QUERY_PORT_ERROR_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMCLIENT_INTERFACE_VERSION_get")]
  public static extern string STEAMCLIENT_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamUserCallbacks_get")]
  public static extern int k_iSteamUserCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamGameServerCallbacks_get")]
  public static extern int k_iSteamGameServerCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamFriendsCallbacks_get")]
  public static extern int k_iSteamFriendsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamBillingCallbacks_get")]
  public static extern int k_iSteamBillingCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamMatchmakingCallbacks_get")]
  public static extern int k_iSteamMatchmakingCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamContentServerCallbacks_get")]
  public static extern int k_iSteamContentServerCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamUtilsCallbacks_get")]
  public static extern int k_iSteamUtilsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientFriendsCallbacks_get")]
  public static extern int k_iClientFriendsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientUserCallbacks_get")]
  public static extern int k_iClientUserCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamAppsCallbacks_get")]
  public static extern int k_iSteamAppsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamUserStatsCallbacks_get")]
  public static extern int k_iSteamUserStatsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamNetworkingCallbacks_get")]
  public static extern int k_iSteamNetworkingCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientRemoteStorageCallbacks_get")]
  public static extern int k_iClientRemoteStorageCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamUserItemsCallbacks_get")]
  public static extern int k_iSteamUserItemsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamGameServerItemsCallbacks_get")]
  public static extern int k_iSteamGameServerItemsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientUtilsCallbacks_get")]
  public static extern int k_iClientUtilsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamGameCoordinatorCallbacks_get")]
  public static extern int k_iSteamGameCoordinatorCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamGameServerStatsCallbacks_get")]
  public static extern int k_iSteamGameServerStatsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteam2AsyncCallbacks_get")]
  public static extern int k_iSteam2AsyncCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamGameStatsCallbacks_get")]
  public static extern int k_iSteamGameStatsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientHTTPCallbacks_get")]
  public static extern int k_iClientHTTPCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientScreenshotsCallbacks_get")]
  public static extern int k_iClientScreenshotsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iSteamScreenshotsCallbacks_get")]
  public static extern int k_iSteamScreenshotsCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_iClientAudioCallbacks_get")]
  public static extern int k_iClientAudioCallbacks_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMUTILS_INTERFACE_VERSION_get")]
  public static extern string STEAMUTILS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMUSER_INTERFACE_VERSION_get")]
  public static extern string STEAMUSER_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchPersonaNameMax_get")]
  public static extern int k_cchPersonaNameMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cwchPersonaNameMax_get")]
  public static extern int k_cwchPersonaNameMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchMaxRichPresenceKeys_get")]
  public static extern int k_cchMaxRichPresenceKeys_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchMaxRichPresenceKeyLength_get")]
  public static extern int k_cchMaxRichPresenceKeyLength_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchMaxRichPresenceValueLength_get")]
  public static extern int k_cchMaxRichPresenceValueLength_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMFRIENDS_INTERFACE_VERSION_get")]
  public static extern string STEAMFRIENDS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_nMaxLobbyKeyLength_get")]
  public static extern int k_nMaxLobbyKeyLength_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMMATCHMAKING_INTERFACE_VERSION_get")]
  public static extern string STEAMMATCHMAKING_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMMATCHMAKINGSERVERS_INTERFACE_VERSION_get")]
  public static extern string STEAMMATCHMAKINGSERVERS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchStatNameMax_get")]
  public static extern int k_cchStatNameMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchLeaderboardNameMax_get")]
  public static extern int k_cchLeaderboardNameMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cLeaderboardDetailsMax_get")]
  public static extern int k_cLeaderboardDetailsMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMUSERSTATS_INTERFACE_VERSION_get")]
  public static extern string STEAMUSERSTATS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMAPPS_INTERFACE_VERSION_get")]
  public static extern string STEAMAPPS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMNETWORKING_INTERFACE_VERSION_get")]
  public static extern string STEAMNETWORKING_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMREMOTESTORAGE_INTERFACE_VERSION_get")]
  public static extern string STEAMREMOTESTORAGE_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_INVALID_SCREENSHOT_HANDLE_get")]
  public static extern int INVALID_SCREENSHOT_HANDLE_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMSCREENSHOTS_INTERFACE_VERSION_get")]
  public static extern string STEAMSCREENSHOTS_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_INVALID_HTTPREQUEST_HANDLE_get")]
  public static extern int INVALID_HTTPREQUEST_HANDLE_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMHTTP_INTERFACE_VERSION_get")]
  public static extern string STEAMHTTP_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_STEAMGAMESERVER_INTERFACE_VERSION_get")]
  public static extern string STEAMGAMESERVER_INTERFACE_VERSION_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cubSaltSize_get")]
  public static extern int k_cubSaltSize_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_GIDNil_get")]
  public static extern ulong k_GIDNil_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_TxnIDNil_get")]
  public static extern ulong k_TxnIDNil_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_TxnIDUnknown_get")]
  public static extern ulong k_TxnIDUnknown_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uPackageIdFreeSub_get")]
  public static extern uint k_uPackageIdFreeSub_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uPackageIdInvalid_get")]
  public static extern uint k_uPackageIdInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uAppIdInvalid_get")]
  public static extern uint k_uAppIdInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uPhysicalItemIdInvalid_get")]
  public static extern uint k_uPhysicalItemIdInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uDepotIdInvalid_get")]
  public static extern uint k_uDepotIdInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uCellIDInvalid_get")]
  public static extern uint k_uCellIDInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_uAPICallInvalid_get")]
  public static extern ulong k_uAPICallInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_HAuthTicketInvalid_get")]
  public static extern uint k_HAuthTicketInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchGameExtraInfoMax_get")]
  public static extern int k_cchGameExtraInfoMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchMaxFriendsGroupName_get")]
  public static extern int k_cchMaxFriendsGroupName_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cFriendsGroupLimit_get")]
  public static extern int k_cFriendsGroupLimit_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cubChatMetadataMax_get")]
  public static extern uint k_cubChatMetadataMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_HSERVERQUERY_INVALID_get")]
  public static extern int HSERVERQUERY_INVALID_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unFavoriteFlagNone_get")]
  public static extern uint k_unFavoriteFlagNone_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unFavoriteFlagFavorite_get")]
  public static extern uint k_unFavoriteFlagFavorite_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unFavoriteFlagHistory_get")]
  public static extern uint k_unFavoriteFlagHistory_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_UGCHandleInvalid_get")]
  public static extern ulong k_UGCHandleInvalid_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchPublishedDocumentTitleMax_get")]
  public static extern uint k_cchPublishedDocumentTitleMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchPublishedDocumentDescriptionMax_get")]
  public static extern uint k_cchPublishedDocumentDescriptionMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unEnumeratePublishedFilesMaxResults_get")]
  public static extern uint k_unEnumeratePublishedFilesMaxResults_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchTagListMax_get")]
  public static extern uint k_cchTagListMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cchFilenameMax_get")]
  public static extern uint k_cchFilenameMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_nScreenshotMaxTaggedUsers_get")]
  public static extern uint k_nScreenshotMaxTaggedUsers_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cubUFSTagTypeMax_get")]
  public static extern int k_cubUFSTagTypeMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_cubUFSTagValueMax_get")]
  public static extern int k_cubUFSTagValueMax_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_ScreenshotThumbWidth_get")]
  public static extern int k_ScreenshotThumbWidth_get();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_Shutdown")]
  public static extern void SteamAPI_Shutdown();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_IsSteamRunning")]
  public static extern bool SteamAPI_IsSteamRunning();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_RestartAppIfNecessary")]
  public static extern bool SteamAPI_RestartAppIfNecessary(uint jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_WriteMiniDump")]
  public static extern void SteamAPI_WriteMiniDump(uint jarg1, IntPtr jarg2, uint jarg3);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_SetMiniDumpComment")]
  public static extern void SteamAPI_SetMiniDumpComment(string jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamClient")]
  public static extern IntPtr SteamClient();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_Init")]
  public static extern bool SteamAPI_Init();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamUser")]
  public static extern IntPtr SteamUser();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamFriends")]
  public static extern IntPtr SteamFriends();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamUtils")]
  public static extern IntPtr SteamUtils();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamMatchmaking")]
  public static extern IntPtr SteamMatchmaking();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamUserStats")]
  public static extern IntPtr SteamUserStats();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamApps")]
  public static extern IntPtr SteamApps();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamNetworking")]
  public static extern IntPtr SteamNetworking();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamMatchmakingServers")]
  public static extern IntPtr SteamMatchmakingServers();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamRemoteStorage")]
  public static extern IntPtr SteamRemoteStorage();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamScreenshots")]
  public static extern IntPtr SteamScreenshots();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamHTTP")]
  public static extern IntPtr SteamHTTP();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_RunCallbacks")]
  public static extern void SteamAPI_RunCallbacks();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_RegisterCallback")]
  public static extern void SteamAPI_RegisterCallback(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_UnregisterCallback")]
  public static extern void SteamAPI_UnregisterCallback(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_RegisterCallResult")]
  public static extern void SteamAPI_RegisterCallResult(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_UnregisterCallResult")]
  public static extern void SteamAPI_UnregisterCallResult(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_Steam_RunCallbacks")]
  public static extern void Steam_RunCallbacks(int jarg1, bool jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_Steam_RegisterInterfaceFuncs")]
  public static extern void Steam_RegisterInterfaceFuncs(IntPtr jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_Steam_GetHSteamUserCurrent")]
  public static extern int Steam_GetHSteamUserCurrent();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_GetSteamInstallPath")]
  public static extern string SteamAPI_GetSteamInstallPath();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_GetHSteamPipe")]
  public static extern int SteamAPI_GetHSteamPipe();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamAPI_SetTryCatchCallbacks")]
  public static extern void SteamAPI_SetTryCatchCallbacks(bool jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_GetHSteamPipe")]
  public static extern int GetHSteamPipe();

  [DllImport("SteamMono", EntryPoint="CSharp_GetHSteamUser")]
  public static extern int GetHSteamUser();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagNone_get")]
  public static extern uint k_unServerFlagNone_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagActive_get")]
  public static extern uint k_unServerFlagActive_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagSecure_get")]
  public static extern uint k_unServerFlagSecure_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagDedicated_get")]
  public static extern uint k_unServerFlagDedicated_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagLinux_get")]
  public static extern uint k_unServerFlagLinux_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagPassworded_get")]
  public static extern uint k_unServerFlagPassworded_get();

  [DllImport("SteamMono", EntryPoint="CSharp_k_unServerFlagPrivate_get")]
  public static extern uint k_unServerFlagPrivate_get();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_Init")]
  public static extern bool SteamGameServer_Init(uint jarg1, ushort jarg2, ushort jarg3, ushort jarg4, int jarg5, string jarg6);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer")]
  public static extern IntPtr SteamGameServer();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServerUtils")]
  public static extern IntPtr SteamGameServerUtils();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServerNetworking")]
  public static extern IntPtr SteamGameServerNetworking();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServerStats")]
  public static extern IntPtr SteamGameServerStats();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServerHTTP")]
  public static extern IntPtr SteamGameServerHTTP();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_Shutdown")]
  public static extern void SteamGameServer_Shutdown();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_RunCallbacks")]
  public static extern void SteamGameServer_RunCallbacks();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_BSecure")]
  public static extern bool SteamGameServer_BSecure();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_GetSteamID")]
  public static extern ulong SteamGameServer_GetSteamID();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamGameServer_GetHSteamPipe")]
  public static extern int SteamGameServer_GetHSteamPipe();

  [DllImport("SteamMono", EntryPoint="CSharp_new_CSteamID__SWIG_0")]
  public static extern IntPtr new_CSteamID__SWIG_0();

  [DllImport("SteamMono", EntryPoint="CSharp_new_CSteamID__SWIG_1")]
  public static extern IntPtr new_CSteamID__SWIG_1(ulong jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_CSteamID")]
  public static extern void delete_CSteamID(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_CSteamID_ConvertToUint64")]
  public static extern ulong CSteamID_ConvertToUint64(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_CSteamID_IsValid")]
  public static extern bool CSteamID_IsValid(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_CGameID")]
  public static extern IntPtr new_CGameID(uint jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_delete_CGameID")]
  public static extern void delete_CGameID(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_CGameID_ToUint64")]
  public static extern ulong CGameID_ToUint64(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_CCallbackBase")]
  public static extern IntPtr new_CCallbackBase();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_CCallbackBase")]
  public static extern void delete_CCallbackBase(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_CCallbackBase_SetGameserverFlag")]
  public static extern void CCallbackBase_SetGameserverFlag(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_CCallbackBase_director_connect")]
  public static extern void CCallbackBase_director_connect(CCallbackBase.SwigDelegateCCallbackBase_Run jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_SteamShutdown_t_k_iCallback_get")]
  public static extern int SteamShutdown_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamServersConnected_t_k_iCallback_get")]
  public static extern int SteamServersConnected_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamServerConnectFailure_t_k_iCallback_get")]
  public static extern int SteamServerConnectFailure_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_SteamServersDisconnected_t_k_iCallback_get")]
  public static extern int SteamServersDisconnected_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyMatchList_t_k_iCallback_get")]
  public static extern int LobbyMatchList_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyMatchList_t_m_nLobbiesMatching_get")]
  public static extern uint LobbyMatchList_t_m_nLobbiesMatching_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyCreated_t_k_iCallback_get")]
  public static extern int LobbyCreated_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyCreated_t_m_eResult_get")]
  public static extern int LobbyCreated_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyCreated_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyCreated_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyEnter_t_k_iCallback_get")]
  public static extern int LobbyEnter_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyEnter_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyEnter_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyEnter_t_m_EChatRoomEnterResponse_get")]
  public static extern uint LobbyEnter_t_m_EChatRoomEnterResponse_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyDataUpdate_t_k_iCallback_get")]
  public static extern int LobbyDataUpdate_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyDataUpdate_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyDataUpdate_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatUpdate_t_k_iCallback_get")]
  public static extern int LobbyChatUpdate_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatUpdate_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyChatUpdate_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatMsg_t_k_iCallback_get")]
  public static extern int LobbyChatMsg_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatMsg_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyChatMsg_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatMsg_t_m_ulSteamIDUser_get")]
  public static extern ulong LobbyChatMsg_t_m_ulSteamIDUser_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyChatMsg_t_m_iChatID_get")]
  public static extern uint LobbyChatMsg_t_m_iChatID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyGameCreated_t_k_iCallback_get")]
  public static extern int LobbyGameCreated_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_LobbyGameCreated_t_m_ulSteamIDLobby_get")]
  public static extern ulong LobbyGameCreated_t_m_ulSteamIDLobby_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ValidateAuthTicketResponse_t_k_iCallback_get")]
  public static extern int ValidateAuthTicketResponse_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_ValidateAuthTicketResponse_t_m_SteamID_get")]
  public static extern IntPtr ValidateAuthTicketResponse_t_m_SteamID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_ValidateAuthTicketResponse_t_m_eAuthSessionResponse_get")]
  public static extern int ValidateAuthTicketResponse_t_m_eAuthSessionResponse_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_P2PSessionRequest_t_k_iCallback_get")]
  public static extern int P2PSessionRequest_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_P2PSessionRequest_t_m_steamIDRemote_get")]
  public static extern IntPtr P2PSessionRequest_t_m_steamIDRemote_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_P2PSessionConnectFail_t_k_iCallback_get")]
  public static extern int P2PSessionConnectFail_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_P2PSessionConnectFail_t_m_steamIDRemote_get")]
  public static extern IntPtr P2PSessionConnectFail_t_m_steamIDRemote_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_new_UserStatsReceived_t")]
  public static extern IntPtr new_UserStatsReceived_t();

  [DllImport("SteamMono", EntryPoint="CSharp_delete_UserStatsReceived_t")]
  public static extern void delete_UserStatsReceived_t(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsReceived_t_k_iCallback_get")]
  public static extern int UserStatsReceived_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsReceived_t_m_nGameID_set")]
  public static extern void UserStatsReceived_t_m_nGameID_set(HandleRef jarg1, ulong jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsReceived_t_m_nGameID_get")]
  public static extern ulong UserStatsReceived_t_m_nGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsReceived_t_m_eResult_set")]
  public static extern void UserStatsReceived_t_m_eResult_set(HandleRef jarg1, int jarg2);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsReceived_t_m_eResult_get")]
  public static extern int UserStatsReceived_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsStored_t_k_iCallback_get")]
  public static extern int UserStatsStored_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsStored_t_m_nGameID_get")]
  public static extern ulong UserStatsStored_t_m_nGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserStatsStored_t_m_eResult_get")]
  public static extern int UserStatsStored_t_m_eResult_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserAchievementStored_t_k_iCallback_get")]
  public static extern int UserAchievementStored_t_k_iCallback_get();

  [DllImport("SteamMono", EntryPoint="CSharp_UserAchievementStored_t_m_nGameID_get")]
  public static extern ulong UserAchievementStored_t_m_nGameID_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserAchievementStored_t_m_rgchAchievementName_get")]
  public static extern string UserAchievementStored_t_m_rgchAchievementName_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserAchievementStored_t_m_nCurProgress_get")]
  public static extern uint UserAchievementStored_t_m_nCurProgress_get(HandleRef jarg1);

  [DllImport("SteamMono", EntryPoint="CSharp_UserAchievementStored_t_m_nMaxProgress_get")]
  public static extern uint UserAchievementStored_t_m_nMaxProgress_get(HandleRef jarg1);
}
