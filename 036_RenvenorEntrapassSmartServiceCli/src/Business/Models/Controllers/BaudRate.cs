/*
 * Enumerates baud rates by position, so the underlying integer is not the rate: Rate115200 is 0
 * and Rate1200 is 7. Each underscored name is an alias for the same value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum BaudRate
    {
        Rate115200,
        Rate57600,
        Rate38400,
        Rate19200,
        Rate9600,
        Rate4800,
        Rate2400,
        Rate1200,
        Rate_115200 = Rate115200,
        Rate_57600 = Rate57600,
        Rate_38400 = Rate38400,
        Rate_19200 = Rate19200,
        Rate_9600 = Rate9600,
        Rate_4800 = Rate4800,
        Rate_2400 = Rate2400,
        Rate_1200 = Rate1200
    }
}
