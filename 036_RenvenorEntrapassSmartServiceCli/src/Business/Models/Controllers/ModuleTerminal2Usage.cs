/*
 * Adds LockOutput 3 and Relay 4 to the same first three values ModuleTerminal1Usage numbers 0 to
 * 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum ModuleTerminal2Usage
    {
        Disabled,
        SingleInput,
        DualInputs,
        LockOutput,
        Relay
    }
}
