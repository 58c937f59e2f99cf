/*
 * Groups an Exacq server id, session id and host URL with that server's camera configuration.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
	public class DvrDto
	{
		public string ExacqServerId { get; set; }

		public string ExacqSessionId { get; set; }

		public string ExacqHostUrl { get; set; }

		public ConfigDto CameraConfig { get; set; }
	}
}
