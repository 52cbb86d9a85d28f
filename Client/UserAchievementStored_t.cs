/*
 * Wraps the native callback struct sent by StoreStats for each newly unlocked achievement. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class UserAchievementStored_t {
  private HandleRef swigCPtr;

  internal UserAchievementStored_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.UserAchievementStored_t_k_iCallback_get();

  public ulong m_nGameID {
    get {
      ulong ret = SteamMonoPINVOKE.UserAchievementStored_t_m_nGameID_get(swigCPtr);
      return ret;
    } 
  }

  public string m_rgchAchievementName {
    get {
      string ret = SteamMonoPINVOKE.UserAchievementStored_t_m_rgchAchievementName_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_nCurProgress {
    get {
      uint ret = SteamMonoPINVOKE.UserAchievementStored_t_m_nCurProgress_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_nMaxProgress {
    get {
      uint ret = SteamMonoPINVOKE.UserAchievementStored_t_m_nMaxProgress_get(swigCPtr);
      return ret;
    } 
  }

}
