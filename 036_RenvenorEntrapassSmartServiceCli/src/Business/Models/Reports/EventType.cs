namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    /// <summary>
    /// Normal is 0; NormalAndAbnormal is 2, not 0, so it is not the default.
    /// </summary>
    public enum EventType
    {
        Normal,
        Abnormal,
        NormalAndAbnormal,
        Custom,
        Watchable
    }
}
