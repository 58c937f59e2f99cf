/*
 * Enumerates controller failure states: No 0, Yes 1, Disabled 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum ControllerFailureType
    {
        No,
        Yes,
        Disabled,
    }
}
