/*
 * Wraps a native players-response object that collects a server's player list. AddPlayerToList
 * forwards one player's name, score and time played per call, while PlayersRefreshComplete and
 * PlayersFailedToRespond forward the two ways a query can end. Ownership and disposal follow the
 * same swigCPtr and swigCMemOwn rules as the other matchmaking wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamMatchmakingPlayersResponse : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ISteamMatchmakingPlayersResponse(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamMatchmakingPlayersResponse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamMatchmakingPlayersResponse() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmakingPlayersResponse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// None of these three methods checks for a pending native exception; every argument is a plain
  /// value.
  /// </summary>
  public virtual void AddPlayerToList(string pchName, int nScore, float flTimePlayed) {
    SteamMonoPINVOKE.ISteamMatchmakingPlayersResponse_AddPlayerToList(swigCPtr, pchName, nScore, flTimePlayed);
  }

  public virtual void PlayersFailedToRespond() {
    SteamMonoPINVOKE.ISteamMatchmakingPlayersResponse_PlayersFailedToRespond(swigCPtr);
  }

  public virtual void PlayersRefreshComplete() {
    SteamMonoPINVOKE.ISteamMatchmakingPlayersResponse_PlayersRefreshComplete(swigCPtr);
  }

}
