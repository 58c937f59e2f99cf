/*
 * Says whether an input is active; Active is 0, so default(InputActivated) means active.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum InputActivated
    {
        Active = 0,
        NotActive = 1
    }
}
