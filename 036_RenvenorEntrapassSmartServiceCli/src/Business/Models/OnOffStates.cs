namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Off or on; the upper-case names are the same values.
    /// </summary>
    public enum OnOffStates
    {
        Off = 0,
        On = 1,
        OFF = Off,
        ON = On
    }
}
