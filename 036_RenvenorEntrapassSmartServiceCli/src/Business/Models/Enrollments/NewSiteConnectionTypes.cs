/*
 * Enumerates new-site connection choices: None 0, NewConnection 1, NewConnectionInNewSite 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public enum NewSiteConnectionTypes
    {
        None,
        NewConnection,
        NewConnectionInNewSite
    }
}
