/*
 * Graphic size choices; Large is 0, so it is also the type's default value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum GraphicSizes
    {
        Large = 0
    }
}
