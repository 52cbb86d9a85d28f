/*
 * Wraps the native user-stats interface: the player's own stats and achievements, other users'
 * stats, leaderboards, and global stats and achievement percentages. It uses the same ownership
 * and Dispose rules as the other wrappers: a HandleRef plus an owned flag, and the native object
 * is deleted only when owned. Local stats are fetched with RequestCurrentStats, read and changed
 * with the Get and Set methods, and persisted with StoreStats. Methods that return ulong hand back
 * asynchronous call handles, which are resolved through ISteamUtils.IsAPICallCompleted and
 * GetAPICallResult. Managed enums are cast to int on the way in and cast back on the way out, and
 * only the CSteamID overloads check for pending exceptions.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

public class ISteamUserStats : IDisposable {
  /// <summary>
  /// As in the other wrappers, cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  internal ISteamUserStats(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero pointer rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(ISteamUserStats obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamUserStats() {
    Dispose();
  }

  /// <summary>
  /// The lock and the order of steps match ISteamUser.Dispose: ownership is cleared before the
  /// delete, then the handle is zeroed, so a second call does nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamUserStats(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Returns only whether the request was sent. Stats cannot be read until the request completes.
  /// </summary>
  public virtual bool RequestCurrentStats() {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_RequestCurrentStats(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The int and float overloads go to separate native entry points, chosen by the type of the ref
  /// argument. A false result leaves pData as the caller set it.
  /// </summary>
  public virtual bool GetStat(string pchName, ref int pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetStat__SWIG_0(swigCPtr, pchName, ref pData);
    return ret;
  }

  public virtual bool GetStat(string pchName, ref float pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetStat__SWIG_1(swigCPtr, pchName, ref pData);
    return ret;
  }

  public virtual bool SetStat(string pchName, int nData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_SetStat__SWIG_0(swigCPtr, pchName, nData);
    return ret;
  }

  /// <summary>
  /// Changes are held locally and are not persisted until StoreStats is called.
  /// </summary>
  public virtual bool SetStat(string pchName, float fData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_SetStat__SWIG_1(swigCPtr, pchName, fData);
    return ret;
  }

  /// <summary>
  /// Takes the count for this session and the session length, and updates the stat as a rate from
  /// them. For example, 30 kills over 600 seconds gives 0.05 per second.
  /// </summary>
  public virtual bool UpdateAvgRateStat(string pchName, float flCountThisSession, double dSessionLength) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_UpdateAvgRateStat(swigCPtr, pchName, flCountThisSession, dSessionLength);
    return ret;
  }

  public virtual bool GetAchievement(string pchName, ref bool pbAchieved) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetAchievement(swigCPtr, pchName, ref pbAchieved);
    return ret;
  }

  /// <summary>
  /// Like SetStat, the unlock is local until StoreStats sends it.
  /// </summary>
  public virtual bool SetAchievement(string pchName) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_SetAchievement(swigCPtr, pchName);
    return ret;
  }

  public virtual bool ClearAchievement(string pchName) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_ClearAchievement(swigCPtr, pchName);
    return ret;
  }

  /// <summary>
  /// punUnlockTime receives the unlock time only when pbAchieved comes back true.
  /// </summary>
  public virtual bool GetAchievementAndUnlockTime(string pchName, ref bool pbAchieved, ref uint punUnlockTime) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetAchievementAndUnlockTime(swigCPtr, pchName, ref pbAchieved, ref punUnlockTime);
    return ret;
  }

  /// <summary>
  /// Sends every pending SetStat, SetAchievement and ClearAchievement change in one call.
  /// </summary>
  public virtual bool StoreStats() {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_StoreStats(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The int is an image handle for ISteamUtils.GetImageSize and GetImageRGBA.
  /// </summary>
  public virtual int GetAchievementIcon(string pchName) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetAchievementIcon(swigCPtr, pchName);
    return ret;
  }

  public virtual string GetAchievementDisplayAttribute(string pchName, string pchKey) {
    string ret = SteamMonoPINVOKE.ISteamUserStats_GetAchievementDisplayAttribute(swigCPtr, pchName, pchKey);
    return ret;
  }

  /// <summary>
  /// nCurProgress and nMaxProgress describe the progress shown, for example 3 of 10. The
  /// achievement itself still has to be set separately.
  /// </summary>
  public virtual bool IndicateAchievementProgress(string pchName, uint nCurProgress, uint nMaxProgress) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_IndicateAchievementProgress(swigCPtr, pchName, nCurProgress, nMaxProgress);
    return ret;
  }

  /// <summary>
  /// Returns an asynchronous call handle. GetUserStat and GetUserAchievement for that user only
  /// return data after the call completes.
  /// </summary>
  public virtual ulong RequestUserStats(CSteamID steamIDUser) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_RequestUserStats(swigCPtr, CSteamID.getCPtr(steamIDUser));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The CSteamID marshalling is why this overload, unlike GetStat, checks for a pending exception.
  /// </summary>
  public virtual bool GetUserStat(CSteamID steamIDUser, string pchName, ref int pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetUserStat__SWIG_0(swigCPtr, CSteamID.getCPtr(steamIDUser), pchName, ref pData);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool GetUserStat(CSteamID steamIDUser, string pchName, ref float pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetUserStat__SWIG_1(swigCPtr, CSteamID.getCPtr(steamIDUser), pchName, ref pData);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool GetUserAchievement(CSteamID steamIDUser, string pchName, ref bool pbAchieved) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetUserAchievement(swigCPtr, CSteamID.getCPtr(steamIDUser), pchName, ref pbAchieved);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool GetUserAchievementAndUnlockTime(CSteamID steamIDUser, string pchName, ref bool pbAchieved, ref uint punUnlockTime) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetUserAchievementAndUnlockTime(swigCPtr, CSteamID.getCPtr(steamIDUser), pchName, ref pbAchieved, ref punUnlockTime);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// When bAchievementsToo is true, achievements are cleared as well as stats.
  /// </summary>
  public virtual bool ResetAllStats(bool bAchievementsToo) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_ResetAllStats(swigCPtr, bAchievementsToo);
    return ret;
  }

  /// <summary>
  /// Both enums are cast to int because the native entry takes plain integers. The result is an
  /// asynchronous call handle, and the leaderboard handle arrives with the call's result.
  /// </summary>
  public virtual ulong FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_FindOrCreateLeaderboard(swigCPtr, pchLeaderboardName, (int)eLeaderboardSortMethod, (int)eLeaderboardDisplayType);
    return ret;
  }

  public virtual ulong FindLeaderboard(string pchLeaderboardName) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_FindLeaderboard(swigCPtr, pchLeaderboardName);
    return ret;
  }

  /// <summary>
  /// Takes the leaderboard handle from the result of FindLeaderboard or FindOrCreateLeaderboard,
  /// not the call handle those methods return.
  /// </summary>
  public virtual string GetLeaderboardName(ulong hSteamLeaderboard) {
    string ret = SteamMonoPINVOKE.ISteamUserStats_GetLeaderboardName(swigCPtr, hSteamLeaderboard);
    return ret;
  }

  public virtual int GetLeaderboardEntryCount(ulong hSteamLeaderboard) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetLeaderboardEntryCount(swigCPtr, hSteamLeaderboard);
    return ret;
  }

  public virtual ELeaderboardSortMethod GetLeaderboardSortMethod(ulong hSteamLeaderboard) {
    ELeaderboardSortMethod ret = (ELeaderboardSortMethod)SteamMonoPINVOKE.ISteamUserStats_GetLeaderboardSortMethod(swigCPtr, hSteamLeaderboard);
    return ret;
  }

  public virtual ELeaderboardDisplayType GetLeaderboardDisplayType(ulong hSteamLeaderboard) {
    ELeaderboardDisplayType ret = (ELeaderboardDisplayType)SteamMonoPINVOKE.ISteamUserStats_GetLeaderboardDisplayType(swigCPtr, hSteamLeaderboard);
    return ret;
  }

  /// <summary>
  /// nRangeStart and nRangeEnd are read according to eLeaderboardDataRequest. For example, 1 and 10
  /// can mean the top ten ranks, and -4 and 5 can mean the entries around the player. The entries
  /// handle arrives with the call's result.
  /// </summary>
  public virtual ulong DownloadLeaderboardEntries(ulong hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_DownloadLeaderboardEntries(swigCPtr, hSteamLeaderboard, (int)eLeaderboardDataRequest, nRangeStart, nRangeEnd);
    return ret;
  }

  public virtual ulong DownloadLeaderboardEntriesForUsers(ulong hSteamLeaderboard, CSteamID prgUsers, int cUsers) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_DownloadLeaderboardEntriesForUsers(swigCPtr, hSteamLeaderboard, CSteamID.getCPtr(prgUsers), cUsers);
    return ret;
  }

  /// <summary>
  /// index runs from 0 to one less than the count delivered with the download. The entry is written
  /// into the native memory behind pLeaderboardEntry.
  /// </summary>
  public virtual bool GetDownloadedLeaderboardEntry(ulong hSteamLeaderboardEntries, int index, LeaderboardEntry_t pLeaderboardEntry, ref int pDetails, int cDetailsMax) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetDownloadedLeaderboardEntry(swigCPtr, hSteamLeaderboardEntries, index, LeaderboardEntry_t.getCPtr(pLeaderboardEntry), ref pDetails, cDetailsMax);
    return ret;
  }

  /// <summary>
  /// nScore is uploaded together with cScoreDetailsCount detail ints that start at pScoreDetails.
  /// The call's result arrives asynchronously.
  /// </summary>
  public virtual ulong UploadLeaderboardScore(ulong hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, ref int pScoreDetails, int cScoreDetailsCount) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_UploadLeaderboardScore(swigCPtr, hSteamLeaderboard, (int)eLeaderboardUploadScoreMethod, nScore, ref pScoreDetails, cScoreDetailsCount);
    return ret;
  }

  public virtual ulong AttachLeaderboardUGC(ulong hSteamLeaderboard, ulong hUGC) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_AttachLeaderboardUGC(swigCPtr, hSteamLeaderboard, hUGC);
    return ret;
  }

  public virtual ulong GetNumberOfCurrentPlayers() {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_GetNumberOfCurrentPlayers(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Must complete before GetMostAchievedAchievementInfo, GetNextMostAchievedAchievementInfo or
  /// GetAchievementAchievedPercent return data.
  /// </summary>
  public virtual ulong RequestGlobalAchievementPercentages() {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_RequestGlobalAchievementPercentages(swigCPtr);
    return ret;
  }

  public virtual int GetMostAchievedAchievementInfo(string pchName, uint unNameBufLen, ref float pflPercent, ref bool pbAchieved) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetMostAchievedAchievementInfo(swigCPtr, pchName, unNameBufLen, ref pflPercent, ref pbAchieved);
    return ret;
  }

  /// <summary>
  /// Pass the int returned by the previous call, starting with GetMostAchievedAchievementInfo, to
  /// step down the list in order of how often each achievement was earned.
  /// </summary>
  public virtual int GetNextMostAchievedAchievementInfo(int iIteratorPrevious, string pchName, uint unNameBufLen, ref float pflPercent, ref bool pbAchieved) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetNextMostAchievedAchievementInfo(swigCPtr, iIteratorPrevious, pchName, unNameBufLen, ref pflPercent, ref pbAchieved);
    return ret;
  }

  public virtual bool GetAchievementAchievedPercent(string pchName, ref float pflPercent) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetAchievementAchievedPercent(swigCPtr, pchName, ref pflPercent);
    return ret;
  }

  /// <summary>
  /// nHistoryDays sets how many days of history the GetGlobalStatHistory overloads can return once
  /// the call completes.
  /// </summary>
  public virtual ulong RequestGlobalStats(int nHistoryDays) {
    ulong ret = SteamMonoPINVOKE.ISteamUserStats_RequestGlobalStats(swigCPtr, nHistoryDays);
    return ret;
  }

  /// <summary>
  /// The int64 and double overloads go to separate native entry points and are chosen by the
  /// pointer type passed in.
  /// </summary>
  public virtual bool GetGlobalStat(string pchStatName, SWIGTYPE_p_long_long pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetGlobalStat__SWIG_0(swigCPtr, pchStatName, SWIGTYPE_p_long_long.getCPtr(pData));
    return ret;
  }

  public virtual bool GetGlobalStat(string pchStatName, SWIGTYPE_p_double pData) {
    bool ret = SteamMonoPINVOKE.ISteamUserStats_GetGlobalStat__SWIG_1(swigCPtr, pchStatName, SWIGTYPE_p_double.getCPtr(pData));
    return ret;
  }

  /// <summary>
  /// cubData is the size of the destination in bytes, not a count of elements.
  /// </summary>
  public virtual int GetGlobalStatHistory(string pchStatName, SWIGTYPE_p_long_long pData, uint cubData) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetGlobalStatHistory__SWIG_0(swigCPtr, pchStatName, SWIGTYPE_p_long_long.getCPtr(pData), cubData);
    return ret;
  }

  public virtual int GetGlobalStatHistory(string pchStatName, SWIGTYPE_p_double pData, uint cubData) {
    int ret = SteamMonoPINVOKE.ISteamUserStats_GetGlobalStatHistory__SWIG_1(swigCPtr, pchStatName, SWIGTYPE_p_double.getCPtr(pData), cubData);
    return ret;
  }

  protected bool swigCMemOwn;
  private HandleRef swigCPtr;
}
