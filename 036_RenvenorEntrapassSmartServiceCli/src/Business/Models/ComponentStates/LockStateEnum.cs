/*
 * Lists lock states as an enum whose values run by declaration order from No at 0 to
 * UnlockTripleSwipe at 10.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum LockStateEnum
    {
        No,
        Yes,
        Lock,
        LockFirstManIn,
        UnlockOperator,
        UnlockSchedule,
        UnlockInput,
        OneTimeAccess,
        UnlockOnAccess,
        UnlockDoubleSwipe,
        UnlockTripleSwipe
    }
}
