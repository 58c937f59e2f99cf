/*
 * Outcome of a connection; the default zero means the state is unknown.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ConnectionStateType
    {
        Unknown = 0,
        Connected = 1,
        Failed = 2,
    }
}
