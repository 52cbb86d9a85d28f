/*
 * A typed callback: registers itself for T's k_iCallback when made, and on each delivery wraps
 * the native payload in a T, without owning it, and calls the handler. Made with bGameServer
 * true, it is delivered by SteamGameServer_RunCallbacks instead of SteamAPI_RunCallbacks. It may
 * be made before SteamAPI_Init, and stays registered until it is disposed or collected.
 */
using System;
using System.Reflection;

public class CCallback<T> : CCallbackBase where T : class {
  private static readonly ConstructorInfo swigPayloadCtor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(IntPtr), typeof(bool) }, null);
  private readonly Action<T> m_Func;

  public CCallback(Action<T> func) : this(func, false) {
  }

  public CCallback(Action<T> func, bool bGameServer) {
    m_Func = func;
    m_iCallback = (int)typeof(T).GetField("k_iCallback", BindingFlags.Public | BindingFlags.Static).GetValue(null);
    if (bGameServer)
      SetGameserverFlag();
    SteamMono.SteamAPI_RegisterCallback(this, m_iCallback);
  }

  public override void Run(IntPtr pvParam) {
    m_Func((T)swigPayloadCtor.Invoke(new object[] { pvParam, false }));
  }

}
