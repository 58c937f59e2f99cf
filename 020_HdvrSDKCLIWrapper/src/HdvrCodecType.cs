using System.Runtime;

namespace HdvrSDKCLIWrapper
{
	//! codec type
	public enum HdvrCodecType
	{
		/// <summary>
		/// Values are fixed integers so they can cross the native boundary unchanged; do not
		/// reorder them.
		/// </summary>
		MJPEG = 0,		//!< Motion-JPEG
		MPEG4 = 1,		//!< MPEG4
		H264 = 2,		//!< H.264
		UNKNOWN = 3		//!< unknown type
	};
}
