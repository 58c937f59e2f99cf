/*
 * Holds the array of camera entries that makes up an Exacq configuration.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
	public class ConfigDto
	{
		public ConfigCameraDto[] Cameras { get; set; }
	}
}
