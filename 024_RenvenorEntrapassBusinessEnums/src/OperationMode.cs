/*
 * Normal is 0 and so is the default; Inverse is 1.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum OperationMode
    {
        Normal,
        Inverse,
    }
}
