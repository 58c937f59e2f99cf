/*
 * Normal condition, closed or opened, where zero and the default mean closed.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum NormalConditionType
    {
        Closed = 0,
        Opened = 1
    }
}
