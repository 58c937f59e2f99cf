/*
 * Lazily binds the C runtime's _fpreset, which reinitializes the floating-point package: it tries
 * msvcr70, msvcr71, then msvcr100 and caches the delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	public static class NativeWrapper
	{
		public delegate void Fpreset();

		private static Fpreset __fpreset;

		[DllImport("kernel32.dll")]
		internal static extern IntPtr LoadLibrary(string dllname);

		[DllImport("kernel32.dll")]
		internal static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

		public static Fpreset _fpreset
		{
			get
			{
				// Init runs only while nothing is cached, so later reads reuse the first binding.
				if (__fpreset == null)
				{
					Init();
				}
				return __fpreset;
			}
		}

		private static void Init()
		{
			IntPtr intPtr = LoadLibrary("msvcr70.dll");
			if (intPtr == IntPtr.Zero)
			{
				intPtr = LoadLibrary("msvcr71.dll");
			}
			if (intPtr == IntPtr.Zero)
			{
				intPtr = LoadLibrary("msvcr100.dll");
			}
			if (intPtr == IntPtr.Zero)
			{
				// Reached when none of the three runtimes loads.
				throw new NotSupportedException();
			}
			// Converts the exported address into a callable Fpreset delegate.
			__fpreset = (Fpreset)Marshal.GetDelegateForFunctionPointer(GetProcAddress(intPtr, "_fpreset"), typeof(Fpreset));
		}
	}
}
