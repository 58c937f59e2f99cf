/*
 * None is 0, so the keys are shifted by one: Key0 is 1, Key9 is 10, KeyStar is 11 and KeySharp is
 * 12.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum AsciiKeypadCode
    {
        None,
        Key0,
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8,
        Key9,
        KeyStar,
        KeySharp,
    }
}
