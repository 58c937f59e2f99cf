/*
 * Input type choices; Standard is 0, so it is also the default value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum InputTypes
    {
        Standard = 0
    }
}
