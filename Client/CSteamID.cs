/*
 * Wraps a native Steam ID: one 64-bit value packing the account id, instance, account type and
 * universe. Wrappers made here own their native object; the ones the interfaces and callback
 * structs return may point into native memory that they do not own. A wrapper handed to native
 * code as an out-argument (ReadP2PPacket, GetLobbyGameServer, GetLobbyChatEntry) is filled in place.
 */
using System;
using System.Runtime.InteropServices;

public class CSteamID : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CSteamID(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSteamID obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSteamID() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_CSteamID(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The nil id, which IsValid rejects.
  /// </summary>
  public CSteamID() : this(SteamMonoPINVOKE.new_CSteamID__SWIG_0(), true) {
  }

  public CSteamID(ulong ulSteamID) : this(SteamMonoPINVOKE.new_CSteamID__SWIG_1(ulSteamID), true) {
  }

  public ulong ConvertToUint64() {
    ulong ret = SteamMonoPINVOKE.CSteamID_ConvertToUint64(swigCPtr);
    return ret;
  }

  public bool IsValid() {
    bool ret = SteamMonoPINVOKE.CSteamID_IsValid(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The decimal 64-bit id, as the lobby messages carry it.
  /// </summary>
  public override string ToString() {
    return ConvertToUint64().ToString();
  }

}
