/*
 * Exposes the C runtime's _fpreset, which reinitializes the floating-point math package, as a
 * delegate. The delegate is bound on first access from whichever runtime DLL loads first.
 */
using System;
using System.Runtime.InteropServices;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    public static class NativeWrapper
    {
        public delegate void Fpreset();

        private static Fpreset __fpreset;

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern nint LoadLibrary(string dllname);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        internal static extern nint GetProcAddress(nint hModule, string procname);

        public static Fpreset _fpreset
        {
            get
            {
                // The first read triggers Init; later reads return the cached delegate.
                if (__fpreset == null)
                    Init();
                return __fpreset;
            }
        }

        private static void Init()
        {
            nint runtimeLibrary = LoadLibrary("msvcr70.dll");
            // Tries msvcr70, then msvcr71, then msvcr100, and stops at the first that loads.
            if (runtimeLibrary == IntPtr.Zero)
                runtimeLibrary = LoadLibrary("msvcr71.dll");
            if (runtimeLibrary == IntPtr.Zero)
                runtimeLibrary = LoadLibrary("msvcr100.dll");
            // Throws NotSupportedException when none of the three runtimes can be loaded.
            if (runtimeLibrary == IntPtr.Zero)
                throw new NotSupportedException();

            nint procAddress = GetProcAddress(runtimeLibrary, "_fpreset");
            __fpreset = (Fpreset)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(Fpreset));
        }
    }
}
