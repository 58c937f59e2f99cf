/*
 * Carries a VideoApiStatus together with the IP address and video id involved.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	using Operation.Video;

	public interface IVideoApiException
	{
		VideoApiStatus Status { set; get; }

		string IpAddress { set; get; }

		string VideoId { set; get; }
	}
}
