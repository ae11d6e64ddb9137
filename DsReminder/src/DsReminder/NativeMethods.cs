/*
 * Declares the user32 calls ShowWindow and SetWindowPos for platform invoke, so callers can show
 * and place windows by handle.
 */
using System;
using System.Runtime.InteropServices;

namespace DsReminder
{
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    }
}
