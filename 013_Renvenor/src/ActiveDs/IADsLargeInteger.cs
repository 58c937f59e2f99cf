/*
 * COM interface for the ADSI large-integer type. It carries a 64-bit value as two 32-bit halves,
 * reached through dispatch IDs 2 and 3.
 */
namespace ActiveDs
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[TypeIdentifier]
	[Guid("9068270B-0939-11D1-8BE1-00C04FD8D503")]
	public interface IADsLargeInteger
	{
		[DispId(2)]
		int HighPart
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}
		
		[DispId(3)]
		int LowPart
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}
	}
}
