/*
 * Numbers the metadata response layouts by whether they carry the audio session id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public enum MetadataResponseVersion
    {
        MetadataResponseDoesNotContainsAudio_SessionId = 1,
        MetadataResponseContainsAudio_SessionId = 2
    }
}
