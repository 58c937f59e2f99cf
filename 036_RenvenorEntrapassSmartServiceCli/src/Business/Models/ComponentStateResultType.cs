/*
 * Two-value result code whose zero value, and so the enum default, is
 * Get_Zone_States_Are_Not_Available, with Success as 1.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ComponentStateResultType
    {
        Get_Zone_States_Are_Not_Available = 0,
        Success = 1
    }
}
