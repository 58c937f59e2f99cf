/*
 * None and Standard both equal zero, so either name stands for the same value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public enum PanelExtraFieldType
    {
        None = 0,
        Standard = 0
    }
}
