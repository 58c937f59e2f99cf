namespace Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm
{
    /// <summary>
    /// Reads an archived alarm STATE from its name or number; empty or unknown text is ToBeAcknowledged.
    /// </summary>
    public static class WebPopupAlarmStateDisplayTypeExtensions
    {
        public static WebPopupAlarmStateDisplayType From(string value)
        {
            return value.ToEnum<WebPopupAlarmStateDisplayType>();
        }
    }
}
