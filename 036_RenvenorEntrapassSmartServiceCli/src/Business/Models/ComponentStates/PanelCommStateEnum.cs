/*
 * Enumerates panel comm states by position from Undefined at 0 to EmbeddedFailed at 5.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum PanelCommStateEnum
    {
        Undefined,
        Unknow,
        Ok,
        Failed,
        NotOpen,
        EmbeddedFailed
    }
}
