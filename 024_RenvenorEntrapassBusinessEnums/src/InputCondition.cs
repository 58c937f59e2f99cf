/*
 * Closed is 0 and so is the default; Opened is 1.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum InputCondition
    {
        Closed,
        Opened,
    }
}
