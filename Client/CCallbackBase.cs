/*
 * Wraps a native callback object, the target of SteamAPI_RegisterCallback. Native code keeps no
 * reference to the managed object: it calls one dispatcher delegate, connected once, with the
 * native object, the callback id and the payload, and the dispatcher finds the live wrapper of
 * that object and runs it. A wrapper that was collected or disposed is no longer found, and
 * deleting the native object also unregisters it. Exceptions thrown by a handler are written to
 * standard error and never cross into native code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class CCallbackBase : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// The callback id this object is registered for; a payload of any other id is not run.
  /// </summary>
  protected int m_iCallback;

  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  internal delegate void SwigDelegateCCallbackBase_Run(IntPtr cPtr, int iCallback, IntPtr pvParam);

  private static readonly Dictionary<IntPtr, WeakReference> swigLive = new Dictionary<IntPtr, WeakReference>();
  private static readonly SwigDelegateCCallbackBase_Run swigDelegateRun = new SwigDelegateCCallbackBase_Run(SwigDirectorRun);

  static CCallbackBase() {
    SteamMonoPINVOKE.CCallbackBase_director_connect(swigDelegateRun);
  }

  internal CCallbackBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    lock(swigLive) {
      swigLive[cPtr] = new WeakReference(this);
    }
  }

  public CCallbackBase() : this(SteamMonoPINVOKE.new_CCallbackBase(), true) {
  }

  internal static HandleRef getCPtr(CCallbackBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CCallbackBase() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        lock(swigLive) {
          swigLive.Remove(swigCPtr.Handle);
        }
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_CCallbackBase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Called with the native payload of each callback delivered to this object; the payload is
  /// valid only until this returns.
  /// </summary>
  public virtual void Run(IntPtr pvParam) {
  }

  /// <summary>
  /// Marks the object as a game-server callback: only SteamGameServer_RunCallbacks delivers to it.
  /// </summary>
  public void SetGameserverFlag() {
    SteamMonoPINVOKE.CCallbackBase_SetGameserverFlag(swigCPtr);
  }

  private static void SwigDirectorRun(IntPtr cPtr, int iCallback, IntPtr pvParam) {
    CCallbackBase target = null;
    lock(swigLive) {
      WeakReference wr;
      if (swigLive.TryGetValue(cPtr, out wr))
        target = (CCallbackBase)wr.Target;
    }
    if (target == null || target.m_iCallback != iCallback)
      return;
    try {
      target.Run(pvParam);
    } catch (Exception e) {
      Console.Error.WriteLine(e);
    }
  }

}
