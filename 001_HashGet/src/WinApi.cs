/*
 * Opens the Windows shell's properties window for a file by filling a SHELLEXECUTEINFO with the
 * "properties" verb and passing it to ShellExecuteEx through P/Invoke, returning the call's result
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace WinApi
{
    /// <summary>
    /// Calls into the Windows shell.
    /// </summary>
    public static class Shell
    {
        private const uint SEE_MASK_INVOKEIDLIST = 0x0000000C;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Sequential layout keeps the fields in the native structure's order, and CharSet.Auto
        /// here and on the import below must agree so the strings marshal at the width the chosen
        /// entry point expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Opens the shell's properties window of the file; returns false when the shell refuses it.
        /// </summary>
        public static bool ShowFileProperties(string filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            // ShellExecuteEx reads cbSize to learn the structure's size, so it is measured from
            // the marshalled layout.
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            return ShellExecuteEx(ref info);
        }
    }
}
