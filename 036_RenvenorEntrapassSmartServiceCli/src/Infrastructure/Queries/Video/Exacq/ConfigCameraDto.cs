/*
 * Plain data for one camera entry of an Exacq configuration, with no XML attributes.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
	public class ConfigCameraDto
	{
		public string Id { get; set; }
		public int State { get; set; }
		public int Ptz { get; set; }
		public int[] Formats { get; set; }
		public int Disabled { get; set; }
		/// <summary>
		/// StreamId is nullable, so a camera entry can be without one.
		/// </summary>
		public uint? StreamId { get; set; }
	}
}
