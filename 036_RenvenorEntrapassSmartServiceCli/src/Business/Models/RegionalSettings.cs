/*
 * Declares no named members, so values come only from casts or default zero.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum RegionalSettings
    {

    }
}
