/*
 * Members carry explicit integer values, so reordering or adding members leaves these values
 * unchanged.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
    public enum CameraFormatType
    {
        Unknown = -1,
        TranscodedJpeg = 6
    }
}
