/*
 * Three relay call choices valued 0 to 2, so DoNotCall is the default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum CtRelayCall
    {
        DoNotCall,
        CallImmediately,
        CallWhenScheduled,
    }
}
