/*
 * Four package types valued 0 to 3, so Edge is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum PackageType
    {
        Edge,
        HDVR,
        TVR,
        Keypad,
    }
}
