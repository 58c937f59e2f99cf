/*
 * Telephone dialing mode, tone or pulse, with tone as the zero default.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum LineType
    {
        Tone = 0,
        Pulse = 1
    }
}
