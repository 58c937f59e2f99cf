/*
 * Whether a callback call is placed; zero, the default, is NoCall.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum CallbackType
    {
        NoCall = 0,
        Call = 1
    }
}
