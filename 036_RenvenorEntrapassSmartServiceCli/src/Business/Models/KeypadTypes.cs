namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow KeypadType (None, 99, is no keypad); Undefined is the unknown keypad that callers add.
    /// </summary>
    public enum KeypadTypes
    {
        KP_1003H = 0,
        KP_500_2000_2500_3000 = 1,
        P5555KP_KP_1000_SH_2KP_HID_PR5355KP = 4,
        POL_2KP_5_Digits = 5,
        None = 99,
        Undefined = 102
    }
}
