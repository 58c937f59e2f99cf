/*
 * Even values are base states and odd values their NotSupervised variants, for example Alarm 2 and
 * AlarmNotSupervised 3.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum InputState
    {
        Normal,
        NormalNotSupervised,
        Alarm,
        AlarmNotSupervised,
        Trouble,
        TroubleNotSupervised,
        Tamper,
        TamperNotSupervised,
    }
}
