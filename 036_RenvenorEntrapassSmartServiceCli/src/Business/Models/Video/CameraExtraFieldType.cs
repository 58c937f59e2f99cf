/*
 * A flags enum where None, Standard and Default all equal 0 and Unmodeled is 1, so HasFlag with
 * any of the zero names always returns true.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    [System.Flags]
    public enum CameraExtraFieldType
    {
        None = 0,
        Standard = 0,
        Default = 0,
        Unmodeled = 1
    }
}
