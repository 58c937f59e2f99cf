namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow AsciiKeypadCode (None is no key); the other members are the names callers use.
    /// </summary>
    public enum AsciiKeypadCode
    {
        None = 0,
        Key0 = 1,
        Key1 = 2,
        Key2 = 3,
        Key3 = 4,
        Key4 = 5,
        Key5 = 6,
        Key6 = 7,
        Key7 = 8,
        Key8 = 9,
        Key9 = 10,
        KeyStar = 11,
        KeySharp = 12,
        DEFAULT_KEY_DENIED = 13,
        DEFAULT_KEY_GRANTED = 14,
        NoEscape = 16
    }
}
