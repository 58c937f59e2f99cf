using System.Runtime.InteropServices;

namespace HdvrSDKCLIWrapper
{
	//! packet payload
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct HdvrPayload
	{
		/// <summary>
		/// Pack = 1 with sequential layout gives a fixed 32-byte header with no padding; field
		/// order and sizes must match the native frame header exactly.
		/// </summary>
		public uint camera;				//!< camera mask
		public uint time;				//!< beginning of frame
		public ushort ms;				//!< beginning of frame ms (0 - 999)
		public byte type;				//!< media type
		public byte flags;				//!< frame flags
		public uint trigger;			//!< trigger set
		public int time_end;			//!< ending of frame
		public ushort ms_end;			//!< ending of frame ms (0 - 999)
		public ushort reserved2;		//!< reserved
		public uint reserved3;			//!< reserved for future use
		public uint reserved4;			//!< reserved for future use
	};
}
