/*
 * Computes, once in the static constructor, the machine name joined by a dot to the current
 * process name, and exposes it through FullName. For a machine HOST1 running a process named app,
 * the value is HOST1.app.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    public static class CxProcess
    {
        static CxProcess()
        {
            string processName = Process.GetCurrentProcess().ProcessName;
            FullName = Environment.MachineName + "." + processName;
        }

        private static string _fullName;

        public static string FullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fullName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _fullName = value; }
        }
    }
}
