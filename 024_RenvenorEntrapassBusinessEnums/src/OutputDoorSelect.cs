/*
 * Values 0 to 2, where Door1And2 is a value of its own rather than a flag combination.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum OutputDoorSelect
    {
        Door1,
        Door2,
        Door1And2,
    }
}
