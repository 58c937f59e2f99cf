/*
 * Holds an archival entry of a web popup alarm: a count, an id kept as a string, the alarm's
 * display state and a comment, each read and written through GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm
{
    public class ArchivalDataModel : ModelBase
    {
        public int ArchivalCount
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string ArchivalId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public WebPopupAlarmStateDisplayType AlarmState
        {
            get => GetProperty<WebPopupAlarmStateDisplayType>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
