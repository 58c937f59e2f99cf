/*
 * Declares only None, so no extra video server field can be named.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public enum VideoServerExtraFieldType
    {
        None = 0
    }
}
