/*
 * Enumerates PanelCommDll states by position from None at 0 to ComponentUpload at 11, with the
 * Embedded members at 6 through 10.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum PanelCommDllStateEnum
    {
        None,
        Invalid,
        Missing,
        Authentification,
        Closing,
        Connected,
        EmbeddedNone,
        EmbeddedInvalid,
        EmbeddedMissing,
        EmbeddedDownload,
        EmbeddedClosing,
        ComponentUpload
    }
}
