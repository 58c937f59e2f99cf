/*
 * Six rights from None to Hide, numbered zero to five, not marked as Flags.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum VisibilityRights
    {
        None = 0,
        ReadOnly = 1,
        Readwrite = 2,
        Show = 3,
        Disable = 4,
        Hide = 5
    }
}
