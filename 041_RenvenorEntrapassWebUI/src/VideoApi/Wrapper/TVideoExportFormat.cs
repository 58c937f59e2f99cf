/*
 * Enumerates export formats; vexNone is zero, so it is the default value, and each later member
 * counts up by one.
 */
namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    public enum TVideoExportFormat
    {
        vexNone = 0,
        vexNative,
        vexPelreriaNative,
        vexAVI,
        vexPelreriaAVI
    }
}
