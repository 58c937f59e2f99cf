/*
 * Names two systems: Global as 0 and AEOS as 1, the latter by implicit numbering.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum SystemNames
    {
        Global = 0,
        AEOS
    }
}
