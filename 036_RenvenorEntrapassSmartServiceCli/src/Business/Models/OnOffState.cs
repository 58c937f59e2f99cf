/*
 * Two-state value; Off is 0, so default(OnOffState) is Off.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum OnOffState
    {
        Off = 0,
        On = 1
    }
}
