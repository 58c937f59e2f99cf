/*
 * Enumerates zone state descriptions from Unknown = 1 to Fire_Supervision = 17, so the zero
 * default matches no member. Tamper (4) and Tampered (15) are distinct values.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum PanelComponentStateDescriptionForZoneType
    {
        Unknown = 1,
        Close,
        Alarm,
        Tamper,
        Fault,
        Open,
        Bypassed,
        Trouble,
        Omitted,
        Alarm_in_Memory,
        NA,
        Normal,
        Alarmed,
        Fire_Alarm,
        Tampered,
        Supervisory,
        Fire_Supervision
    }
}
