/*
 * Edits the e-mail addresses that are notified under a chosen schedule. LoadData fetches the
 * operator's schedules and the current notification settings through ApplicationContext services
 * and reformats the stored address text for display. If that fetch raises a
 * SecurityRestrictedException, LoadData disables the control instead. Save turns the edited text
 * back into the API format, splits it into addresses and sends them with the selected schedule's
 * id. It then resets the view's change tracking on EmailsModel. EnableSaveButton and
 * DisableSaveButton are the public switches for the save state between loads and saves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsEmailNotificationControlViewModel : ViewModelBase
    {
        public const int MaxEmailFieldLength = 255;


        public OptionsEmailNotificationControlViewModel()
        {
            this.IsControlEnabled = true;

            this.SaveButtonLabel = SR.Save;

            // Starts with an empty model so the SelectedSchedule setter has something to write
            // into before LoadData runs.
            this.EmailsModel = new ScheduleEmailNotificationModel();
        }

        public IEnumerable<ScheduleFieldModel> SchedulesModel
        {
            get;
            set;
        }

        public ScheduleEmailNotificationModel EmailsModel
        {
            get => this.GetProperty<ScheduleEmailNotificationModel>();
            set => this.SetProperty(value);
        }

        public NComboBoxItem SelectedSchedule
        {
            get => this.GetProperty<NComboBoxItem>();
            set
            { 
                this.SetProperty(value);

                if (value != null)
                {
                    // The combo item's Tag holds the schedule id as a boxed int, and it is copied
                    // into the model's schedule key.
                    this.EmailsModel.FKEmailNotificationSchedule = (int)value.Tag;
                }   
            }
        }

        public int SelectedIndex
        {
            get => this.GetProperty<int>();
            set => this.SetProperty(value);
        }

        public string SaveButtonLabel
        {
            get => this.GetProperty<string>();
            set => this.SetProperty(value);
        }

        public bool SaveButtonEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool IsControlEnabled
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);

                // Disabling the control also turns off saving and raises a change notification for
                // SaveButtonEnabled explicitly.
                if (!value)
                {
                    this.SaveButtonEnabled = false;
                    this.OnPropertyChanged(nameof(this.SaveButtonEnabled));
                }
            }
        }

        private async Task<IEnumerable<ScheduleFieldModel>> GetScheduleListOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Asks for the schedules owned by ownerId, limited to the SCHEDULE extra-field type.
            return await this.ApplicationContext.ScheduleService.GetListOwnerAsync(ownerId, false, ScheduleExtraFieldType.SCHEDULE, cancellationToken);
        }

        private async Task<ScheduleEmailNotificationModel> GetEmailsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return await this.ApplicationContext.SystemService.GetScheduleEmailNotificationAsync(cancellationToken);
        }

        private async Task ModifyScheduleEmailNotificationAsync(int scheduleId, IEnumerable<string> emails, CancellationToken cancellationToken = default(CancellationToken))
        {
            await this.ApplicationContext.SystemService.ModifyScheduleEmailNotificationAsync(scheduleId, emails, cancellationToken);
        }

        public async Task LoadData(CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // When OperatorID has no value, schedules are requested for owner 0.
                var operatorId = ApplicationContext.Current.SmartService.Operator.OperatorID.GetValueOrDefault();
                this.SchedulesModel = (await this.GetScheduleListOwnerAsync(operatorId, cancellationToken)).ToList();
                this.EmailsModel = await this.GetEmailsAsync(cancellationToken);
                if (this.EmailsModel != null)
                {
                    this.EmailsModel.EmailNotification = EmailStringFormatHelper.FormatEmailTextForUI(this.EmailsModel.EmailNotification);
                }
                // After a successful load the save button stays off until EnableSaveButton is
                // called.
                this.IsControlEnabled = true;
                this.SaveButtonEnabled = false;
            }
            catch (SecurityRestrictedException)
            {
                // Only this exception is handled; any other failure propagates to the caller, and
                // the IsControlEnabled setter also turns saving off.
                this.IsControlEnabled = false;
            }
        }

        public async Task Save(IView view)
        {
            // change save label
            this.SaveButtonLabel = SR.Saving;

            // A null model or empty text falls through to the else branch, which sends an empty
            // address list.
            if (!string.IsNullOrEmpty(this.EmailsModel?.EmailNotification))
            {
                var tempEmaimodel = EmailStringFormatHelper.FormatEmailTextForUI(string.Copy(this.EmailsModel?.EmailNotification));
                // The text is converted to the API format and split on ';'. For example, API text
                // "a;b" yields two entries.
                var vars = EmailStringFormatHelper.FormatEmailTextForAPI(tempEmaimodel).Split(';');
                // With no schedule selected, 0 is sent as the schedule id; the save call does not
                // pass a cancellation token.
                await this.ModifyScheduleEmailNotificationAsync(this.SelectedSchedule != null ? (int)this.SelectedSchedule.Tag : 0, vars);
            }
            else
            {
                await this.ModifyScheduleEmailNotificationAsync(this.SelectedSchedule != null ? (int)this.SelectedSchedule.Tag : 0, new List<string>());
            }
            this.SaveButtonEnabled = false;
            // change save label
            this.SaveButtonLabel = SR.Saved;

            // This is reached only after the service call returns; if the call throws, the label
            // remains SR.Saving.
            view.ResetTrackingChanges(this.EmailsModel);
        }

        public void EnableSaveButton()
        {
            this.SaveButtonEnabled = true;
            // Restores the label from SR.Saved back to SR.Save when a new edit makes saving
            // possible.
            this.SaveButtonLabel = SR.Save;
        }

        public void DisableSaveButton()
        {
            this.SaveButtonEnabled = false;
        }
    }
}
