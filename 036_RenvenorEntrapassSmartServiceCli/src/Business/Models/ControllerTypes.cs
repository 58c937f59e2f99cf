/*
 * Controller kinds by integer code; HR16 is 0, so default(ControllerTypes) is HR16.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ControllerTypes
    {
        HR16 = 0,
        SmartCardReader = 1,
        SmartCardReaderGen2 = 2
    }
}
