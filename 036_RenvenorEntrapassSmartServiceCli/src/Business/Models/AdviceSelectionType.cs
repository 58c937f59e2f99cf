/*
 * Modes for when an advice applies; zero, the default, is None.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum AdviceSelectionType
    {
        None = 0,
        Always = 1,
        Once = 2,
        Date = 3,
        DateOnce = 4,
        Disabled = 5,
    }
}
