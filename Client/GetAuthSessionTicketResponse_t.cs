/*
 * Wraps a native auth-ticket response that holds a ticket handle and a result code. The result
 * crosses the native boundary as an int: the setter casts the EResult down and the getter casts
 * back. Any int the native side holds is therefore returned, even if EResult names no such value.
 * Native memory is freed on Dispose only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

public class GetAuthSessionTicketResponse_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GetAuthSessionTicketResponse_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GetAuthSessionTicketResponse_t() : this(SteamMonoPINVOKE.new_GetAuthSessionTicketResponse_t(), true) {
  }

  /// <summary>
  /// Read once from the native side when the type is initialized, and shared by every instance.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.GetAuthSessionTicketResponse_t_k_iCallback_get();

  internal static HandleRef getCPtr(GetAuthSessionTicketResponse_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GetAuthSessionTicketResponse_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GetAuthSessionTicketResponse_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint m_hAuthTicket {
    set {
      SteamMonoPINVOKE.GetAuthSessionTicketResponse_t_m_hAuthTicket_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GetAuthSessionTicketResponse_t_m_hAuthTicket_get(swigCPtr);
      return ret;
    } 
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.GetAuthSessionTicketResponse_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.GetAuthSessionTicketResponse_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

}
