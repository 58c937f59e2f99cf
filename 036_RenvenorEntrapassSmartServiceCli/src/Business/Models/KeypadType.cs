namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Keypad models. The numbers skip 2 and 3, and None is 99, so don't treat them as a range.
    /// </summary>
    public enum KeypadType
    {
        KP_1003H = 0,
        KP_500_2000_2500_3000 = 1,
        // Also covers P-55-55KP, KP1000, SH-2KP, HID/PR, 5355KP.
        P5555KP_KP_1000_SH_2KP_HID_PR5355KP = 4,
        POL_2KP_5_Digits = 5,
        None = 99
    }
}
