/*
 * Backs the holiday window. The holiday and the mode are fixed by the constructor, and the labels
 * come from a description fetch on first load. Save stops with a localized error when the date is
 * missing. Otherwise it clears any earlier error, picks the edit, clone or add call from
 * WindowMode, and passes the request to SaveAndClose with the holiday id.
 */
using System;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Commands.ObjectDescriptions;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Holidays
{
    /// <summary>
    /// The holiday window (add, edit, clone): the holiday's names, date, type and recurrence. Save
    /// sends the holiday to the server and closes with OK once it is stored; a holiday without a
    /// date is not sent.
    /// </summary>
    public class HolidayActionsWindowViewModel : ChildWindowViewModelBase
    {
        public HolidayActionsWindowViewModel(HolidayInfo holiday, ChildWindowMode windowMode)
        {
            Holiday = holiday;
            WindowMode = windowMode;
        }

        /// <summary>
        /// The setter is private: the holiday and the mode are set once in the constructor and stay
        /// for the window's whole life.
        /// </summary>
        public HolidayInfo Holiday
        {
            get { return GetValue(() => Holiday); }
            private set { SetValue(() => Holiday, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            private set { SetValue(() => WindowMode, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public string DescriptionPrimaryName
        {
            get { return GetValue(() => DescriptionPrimaryName); }
            set { SetValue(() => DescriptionPrimaryName, value); }
        }

        public string DescriptionSecondaryName
        {
            get { return GetValue(() => DescriptionSecondaryName); }
            set { SetValue(() => DescriptionSecondaryName, value); }
        }

        /// <summary>
        /// Bound message for the date check: Save sets it when the date is missing and resets it to
        /// null before sending.
        /// </summary>
        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        /// <summary>
        /// The window's labels are the names the server gives the holidays' descriptions.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            // Same first-load-only pattern as the access level window, using the HOLIDAY component
            // type number as the string id.
            base.OnLoaded(firstLoad);
            if (firstLoad)
            {
                ServiceProvider.Instance.Resolve<IObjectDescriptionsService>()
                    .GetObjectDescriptionsById(RenvenorContext.Operator.SdKey, ((int)ComponentType.HOLIDAY).ToString())
                    .Subscribe(response => new HandleLoadHolidayObjectDescriptionResponseCommand(response).Apply(this));
            }
        }

        public void Save()
        {
            // Checked before any request is built, so a holiday without a date never reaches the
            // service, and since SaveAndClose is not called the window does not close.
            if (Holiday.HolidayDate == null)
            {
                // The message text comes from the HolidayActionsWindow resources in the current
                // language.
                ErrorMessage = "HolidayActionsWindow".GetResource("HolidayDateRequired", "Text", LanguageContext.Instance.Current, "The holiday needs a date.");
                return;
            }

            // Cleared here so that a message from an earlier failed attempt does not stay on
            // screen once the date is filled in.
            ErrorMessage = null;
            var service = this.Services().HolidayService;
            var sdKey = RenvenorContext.Operator.SdKey;
            // Same mode choice as the access level window: any mode other than Edit or Clone, Add
            // included, adds the holiday.
            var request = WindowMode == ChildWindowMode.Edit ? service.EditHoliday(sdKey, Holiday.DTO)
                : WindowMode == ChildWindowMode.Clone ? service.CloneHoliday(sdKey, Holiday.DTO)
                : service.AddHoliday(sdKey, Holiday.DTO);
            SaveAndClose(request, Holiday.Id, "SaveHoliday");
        }
    }
}
