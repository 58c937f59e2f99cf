/*
 * Alarm display states, implicitly numbered 0 to 2 in declaration order.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;

public enum WebPopupAlarmStateDisplayType
{
    ToBeAcknowledged,
    Flagged,
    Normal,
}
