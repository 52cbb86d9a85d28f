/*
 * Wraps a native reputation callback struct reporting a result code, a reputation score, a ban
 * flag, and the banned address, port, game ID and expiry. Each property maps one C# numeric type
 * straight onto its native field through SteamMonoPINVOKE, with no conversion except the int cast
 * for EResult. Lifetime follows the shared pattern: owned structs are deleted once by Dispose or
 * the finalizer.
 */
using System;
using System.Runtime.InteropServices;

public class GSReputation_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSReputation_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSReputation_t() : this(SteamMonoPINVOKE.new_GSReputation_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSReputation_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSReputation_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSReputation_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the object is already disposed, so later calls skip straight to
      // suppressing finalization.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSReputation_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.GSReputation_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_unReputationScore {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_unReputationScore_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GSReputation_t_m_unReputationScore_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bBanned {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_bBanned_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.GSReputation_t_m_bBanned_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The address is a plain 32-bit unsigned value; nothing here splits it into octets or changes
  /// its byte order.
  /// </summary>
  public uint m_unBannedIP {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_unBannedIP_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GSReputation_t_m_unBannedIP_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Port uses ushort, so the accepted range is 0 to 65535.
  /// </summary>
  public ushort m_usBannedPort {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_usBannedPort_set(swigCPtr, value);
    } 
    get {
      ushort ret = SteamMonoPINVOKE.GSReputation_t_m_usBannedPort_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The game ID is carried as a full 64-bit unsigned value.
  /// </summary>
  public ulong m_ulBannedGameID {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_ulBannedGameID_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.GSReputation_t_m_ulBannedGameID_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_unBanExpires {
    set {
      SteamMonoPINVOKE.GSReputation_t_m_unBanExpires_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GSReputation_t_m_unBanExpires_get(swigCPtr);
      return ret;
    } 
  }

}
