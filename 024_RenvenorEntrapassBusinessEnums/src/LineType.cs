/*
 * Two line types; Tone is 0 and so is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum LineType
    {
        Tone,
        Pulse,
    }
}
