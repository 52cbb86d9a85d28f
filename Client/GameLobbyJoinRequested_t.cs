/*
 * Wraps a native lobby-join-request callback struct holding a lobby ID and a friend ID, both
 * CSteamID values reached through native pointers. Getters wrap whatever pointer native code
 * returns, and setters hand over the handle of the wrapper passed in. Ownership of the struct
 * follows the constructor used. Dispose clears the handle, so repeat calls do nothing further.
 */
using System;
using System.Runtime.InteropServices;

public class GameLobbyJoinRequested_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameLobbyJoinRequested_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameLobbyJoinRequested_t() : this(SteamMonoPINVOKE.new_GameLobbyJoinRequested_t(), true) {
  }

  /// <summary>
  /// Static and read-only, so every instance and caller sees one value fetched at type
  /// initialization.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.GameLobbyJoinRequested_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameLobbyJoinRequested_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameLobbyJoinRequested_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameLobbyJoinRequested_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDLobby {
    set {
      SteamMonoPINVOKE.GameLobbyJoinRequested_t_m_steamIDLobby_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameLobbyJoinRequested_t_m_steamIDLobby_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public CSteamID m_steamIDFriend {
    set {
      SteamMonoPINVOKE.GameLobbyJoinRequested_t_m_steamIDFriend_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameLobbyJoinRequested_t_m_steamIDFriend_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

}
