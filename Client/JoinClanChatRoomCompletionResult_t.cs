/*
 * Gives managed access to a native clan chat join result, which is read from the result of an
 * asynchronous call. The public constructor allocates an owned native struct, and the internal one
 * wraps an existing pointer. Both properties read and write the struct's fields through native
 * accessors and never cache them. k_iCallback is read from native code once, when the type is
 * initialized, and is the id passed to GetAPICallResult.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

public class JoinClanChatRoomCompletionResult_t : IDisposable {
  internal JoinClanChatRoomCompletionResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Because this passes true, Dispose or the finalizer frees the struct allocated here.
  /// </summary>
  public JoinClanChatRoomCompletionResult_t() : this(SteamMonoPINVOKE.new_JoinClanChatRoomCompletionResult_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.JoinClanChatRoomCompletionResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(JoinClanChatRoomCompletionResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~JoinClanChatRoomCompletionResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_JoinClanChatRoomCompletionResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDClanChat {
    set {
      SteamMonoPINVOKE.JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.JoinClanChatRoomCompletionResult_t_m_steamIDClanChat_get(swigCPtr);
      // Passes false, the flag this class's own constructor treats as not owning, because the
      // CSteamID is inside this struct. Use it only while this wrapper is not disposed. A zero
      // pointer gives null.
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public EChatRoomEnterResponse m_eChatRoomEnterResponse {
    set {
      // The enum is stored as an int, and the getter casts it back without checking the range.
      SteamMonoPINVOKE.JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_set(swigCPtr, (int)value);
    } 
    get {
      EChatRoomEnterResponse ret = (EChatRoomEnterResponse)SteamMonoPINVOKE.JoinClanChatRoomCompletionResult_t_m_eChatRoomEnterResponse_get(swigCPtr);
      return ret;
    } 
  }

  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

}
