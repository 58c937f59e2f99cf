/*
 * Whether a component is undefined, defined or deleted; zero means Undefined.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ComponentStateInfoType
    {
        Undefined = 0,
        Defined = 1,
        Deleted = 2,
    }
}
