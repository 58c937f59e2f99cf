/*
 * Camera image formats; only transcoded JPEG has a code, Unknown being -1.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public enum CameraFormatType
    {
        Unknown = -1,
        TranscodedJpeg = 6
    }
}
