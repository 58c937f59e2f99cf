/*
 * Three priorities valued 0 to 2, so the first member is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum InputInAlarmPriorityCall
    {
        DotNotCall,
        CallImmediately,
        CallWhenScheduled,
    }
}
