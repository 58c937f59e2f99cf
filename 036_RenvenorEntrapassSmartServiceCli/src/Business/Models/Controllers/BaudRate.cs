namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// The value is an index, not the rate: Rate115200 is 0 and Rate1200 is 7.
    /// </summary>
    public enum BaudRate
    {
        Rate115200,
        Rate57600,
        Rate38400,
        Rate19200,
        Rate9600,
        Rate4800,
        Rate2400,
        Rate1200
    }
}
