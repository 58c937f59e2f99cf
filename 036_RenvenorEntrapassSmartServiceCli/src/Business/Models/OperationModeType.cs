/*
 * Normal or inverse operation; the zero default is Normal.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum OperationModeType
    {
        Normal = 0,
        Inverse = 1
    }
}
