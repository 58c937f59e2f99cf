/*
 * Four choices valued 0 to 3; None is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum IndirectAddressType
    {
        None,
        Lan,
        LanWan,
        Domain,
    }
}
