/*
 * The warning hook that ISteamClient and ISteamUtils hand to native code. Native code calls it
 * with the C calling convention; the caller must keep the delegate alive while it is set.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void SteamAPIWarningMessageCallback(int nSeverity, string pchDebugText);
