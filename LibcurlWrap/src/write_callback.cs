/*
 * Delegate type that native code calls back with a buffer of received data.
 */
using System;
using System.Runtime.InteropServices;

namespace LibcurlWrap
{
    /// <summary>
    /// The buffer holds size times nitems bytes; Cdecl matches the native caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint Write_CallBack(IntPtr buffer, uint size, uint nitems, IntPtr out_str);
}
