/*
 * Links an email notification string and a description to a schedule through
 * FKEmailNotificationSchedule, which is a non-nullable int.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class ScheduleEmailNotificationModel : DataComponentModel
    {
        public int FKEmailNotificationSchedule { get => GetProperty<int>(); set => SetProperty(value); }

        public string EmailNotification { get => GetProperty<string>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
