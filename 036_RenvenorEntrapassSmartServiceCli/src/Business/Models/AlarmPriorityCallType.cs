/*
 * Whether and when an alarm triggers a call; zero means no call.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum AlarmPriorityCallType
    {
        DoNotCall = 0,
        CallImmediately = 1,
        CallWhenScheduled = 2
    }
}
