/*
 * A flags enum in which None and Standard are both zero and DistributionGroup is one.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    [System.Flags]
    public enum VideoViewExtraFieldType
    {
        None = 0,
        Standard = 0,
        DistributionGroup = 1
    }
}
