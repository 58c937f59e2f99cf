/*
 * Wraps a VirtualKeypadDllStatus in an exception, so code that catches it can read the failing
 * status from Status.
 */
using System;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.Business.Services
{
	public class VirtualKeypadException : Exception, IVirtualKeypadException
	{
		public VirtualKeypadDllStatus Status { get; set; }

		public VirtualKeypadException(VirtualKeypadDllStatus status)
		{
			Status = status;
		}
	}
}
