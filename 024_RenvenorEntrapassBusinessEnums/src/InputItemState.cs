/*
 * Closed is 0 and Opened is 1, as in InputCondition, but this is a separate type.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum InputItemState
    {
        Closed,
        Opened,
    }
}
