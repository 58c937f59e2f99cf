/*
 * Enumerates partition state descriptions starting at Unknown = 1, so Comm_Failure is 22 and the
 * zero default matches no member. Armed_stay (9) and Armed_Stay (14) are separate members that
 * differ only in letter case.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum PanelComponentStateDescriptionForPartitionType
    {
        Unknown = 1,
        Not_Ready,
        Ready,
        Exit_delay_in_progress,
        Entry_delay_in_progress,
        Armed,
        In_Alarm,
        In_Alarm_disarmed,
        Armed_stay,
        Armed_stay_zero_delay,
        Armed_away_zero_delay,
        NA,
        Normal,
        Armed_Stay,
        Armed_Away,
        Disarm,
        Armed_Zero_Entry_Stay,
        Armed_Zero_Entry_Away,
        Forced_away,
        Triggered,
        Fire,
        Comm_Failure
    }
}
