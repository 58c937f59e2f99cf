/*
 * Transport protocol choice: TCP as the zero default, or UDP.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ProtocolType
    {
        TCP = 0,
        UDP = 1
    }
}
