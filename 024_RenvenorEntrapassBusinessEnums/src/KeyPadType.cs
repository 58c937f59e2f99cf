namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// None is pinned to 99 so it stays clear of the consecutive keypad values 0 to 3.
    /// </summary>
    public enum KeyPadType
    {
        KP_1003H,        //KP-1003H(Apollo)
        KP_500_2000_2500_3000,     //KP-500, KP-2000, KP-2500, KP-3000
        P5555KP_KP_1000_SH_2KP_HID_PR5355KP,        //!P5555KP, KP-1000, SH-2KP, HID-PR5355KP
        POL_2KP_5_Digits,      //POL-2KP(not Clinch)/5-Digits
        None = 99         //No Keypad
    }

    public enum Mode
    {
        Normal,
        Inverse,
    }

}
