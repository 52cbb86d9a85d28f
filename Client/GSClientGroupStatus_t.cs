/*
 * Wraps a native group-status callback struct that pairs a user ID with a group ID and two
 * membership flags. All state lives in native memory behind swigCPtr, and the properties read and
 * write it on every access rather than caching it. The ownership flag chosen at construction
 * decides whether Dispose deletes that memory; the public constructor sets it to true.
 */
using System;
using System.Runtime.InteropServices;

public class GSClientGroupStatus_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSClientGroupStatus_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSClientGroupStatus_t() : this(SteamMonoPINVOKE.new_GSClientGroupStatus_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSClientGroupStatus_t_k_iCallback_get();

  /// <summary>
  /// Callers passing this struct to native code get a zero handle for a null wrapper instead of an
  /// exception.
  /// </summary>
  internal static HandleRef getCPtr(GSClientGroupStatus_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSClientGroupStatus_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSClientGroupStatus_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_SteamIDUser {
    set {
      SteamMonoPINVOKE.GSClientGroupStatus_t_m_SteamIDUser_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GSClientGroupStatus_t_m_SteamIDUser_get(swigCPtr);
      // Each get builds a fresh CSteamID around the native pointer, so two reads give distinct
      // wrapper objects. The result is null when the pointer is zero.
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public CSteamID m_SteamIDGroup {
    set {
      SteamMonoPINVOKE.GSClientGroupStatus_t_m_SteamIDGroup_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GSClientGroupStatus_t_m_SteamIDGroup_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public bool m_bMember {
    set {
      SteamMonoPINVOKE.GSClientGroupStatus_t_m_bMember_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.GSClientGroupStatus_t_m_bMember_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bOfficer {
    set {
      SteamMonoPINVOKE.GSClientGroupStatus_t_m_bOfficer_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.GSClientGroupStatus_t_m_bOfficer_get(swigCPtr);
      return ret;
    } 
  }

}
