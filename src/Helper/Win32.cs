/*
 * Exposes the native uxtheme SetWindowTheme call and the WM_CREATE message constant for styling
 * native windows.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTro.LevelBuilder.Helper
{
    public static class Win32
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        public const int WM_CREATE = 0x01;
    }
}
