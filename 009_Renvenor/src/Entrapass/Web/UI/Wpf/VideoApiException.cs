/*
 * Exception that carries a video API status and exposes it through IVideoApiException.
 */
using System;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Wpf
{
	public class VideoApiException : Exception, IVideoApiException
	{
		public VideoApiStatus Status { get; set; }

		public VideoApiException(VideoApiStatus status)
		{
			Status = status;
		}

		/// <summary>
		/// Callers set the IP address and video id after construction.
		/// </summary>
		public string IpAddress { get; set; }
		public string VideoId { get; set; }
	}
}
