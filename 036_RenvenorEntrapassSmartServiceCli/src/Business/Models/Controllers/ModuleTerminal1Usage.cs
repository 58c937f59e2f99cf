/*
 * Enumerates module terminal 1 usages: Disabled 0, SingleInput 1, DualInputs 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum ModuleTerminal1Usage
    {
        Disabled,
        SingleInput,
        DualInputs
    }
}
