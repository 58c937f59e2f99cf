/*
 * Keeps the holiday list of the configuration screen and drives every change to it. The
 * constructor starts the list request. Its response goes to HandleLoadHolidaysResponseCommand, and
 * SelectPreviousOrDefaultHolidayRow then picks a row again by the id kept in previousHolidayId.
 * Selecting a row fetches that row's full holiday once and caches it on the row. Add, edit and
 * clone open a window through model commands and reload the list when it closes with OK. Delete
 * first asks for confirmation and then sends the request, whose response goes to
 * HandleDeleteHolidayResponseCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.Holidays;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Configuration.Holidays
{
    /// <summary>
    /// The holiday list of the configuration menu: the holidays sorted by description, the selected
    /// one loaded from the server, and add, edit, clone and delete through the holiday window.
    /// </summary>
    public class HolidaysViewModel : FilterViewModelBase
    {
        /// <summary>
        /// Holds the id of the last selected row, or the id a holiday window returned on OK.
        /// SelectPreviousOrDefaultHolidayRow uses it to restore the selection after a reload. It is
        /// null until one of these sets it, so the first load falls back to the first row.
        /// </summary>
        private string previousHolidayId;

        public IEnumerable<HolidayViewModel> HolidayRows
        {
            get { return GetValue(() => HolidayRows); }
            set { SetValue(() => HolidayRows, value); }
        }

        public IEnumerable<HolidayViewModel> DisplayedHolidayRows
        {
            get { return GetValue(() => DisplayedHolidayRows); }
            set { SetValue(() => DisplayedHolidayRows, value); }
        }

        /// <summary>
        /// A selected row whose holiday is not loaded yet is loaded from the server.
        /// </summary>
        public HolidayViewModel SelectedHolidayRow
        {
            get { return GetValue(() => SelectedHolidayRow); }
            set
            {
                // The id is recorded on every non-null selection, so a later reload comes back to
                // this row. Clearing the selection with null keeps the previous id.
                SetValue(() => SelectedHolidayRow, value);
                if (value != null)
                {
                    previousHolidayId = value.HolidayDataRow.Id;
                    // Holiday acts as the cache. Once LoadHoliday fills it, selecting the row
                    // again sends no further request.
                    if (value.Holiday == null)
                    {
                        LoadHoliday(value);
                    }
                }
            }
        }

        public ICommand AddHolidayCommand
        {
            get
            {
                // The callback gets the holiday window's result, and HandleWindowResult reloads
                // only on OK.
                return CommandProvider.GetAsync<WindowResultArgs>("AddHolidayCommand",
                    builder => builder.Execute(() => new AddHolidayModelCommand().Apply(this)).Callback(HandleWindowResult));
            }
        }

        public ICommand EditHolidayCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("EditHolidayCommand",
                    builder => builder.Execute(() => new EditHolidayModelCommand().Apply(this)).CanExecute(CanActOnSelection()).Callback(HandleWindowResult));
            }
        }

        public ICommand CloneHolidayCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("CloneHolidayCommand",
                    builder => builder.Execute(() => new CloneHolidayModelCommand().Apply(this)).CanExecute(CanActOnSelection()).Callback(HandleWindowResult));
            }
        }

        /// <summary>
        /// Deletes the selected holiday once the warning is confirmed.
        /// </summary>
        public ICommand DeleteHolidayCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteHolidayCommand",
                    builder => builder.Execute(() => new DeleteHolidayConfirmationCommand().Apply(this)).CanExecute(CanActOnSelection())
                        .Callback(result =>
                        {
                            if (result.WindowResult == WindowResult.OK)
                            {
                                DeleteSelectedHoliday();
                            }
                        }));
            }
        }

        /// <summary>
        /// The list is loaded as the screen is made.
        /// </summary>
        public HolidaysViewModel()
        {
            LoadHolidaysList();
        }

        public void LoadHolidaysList()
        {
            // While IsBusy is true, CanActOnSelection keeps edit, clone and delete disabled.
            IsBusy = true;
            this.Services().HolidayService.GetHolidayList(RenvenorContext.Operator.SdKey)
                .Subscribe(response =>
                {
                    // The error notifier runs first. The response command then gets the response
                    // only when it is the holiday array; it gets null for an error or any other
                    // type.
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadHolidaysList")(response);
                    new HandleLoadHolidaysResponseCommand(response is Entities.Arrays.ArrayOfLightComponentOfHoliday ? response : null).Apply(this);
                });
        }

        public void DeleteSelectedHoliday()
        {
            // Deletes whatever row is selected at call time, so a row must be selected. The delete
            // command's CanExecute ensures this, but a direct caller must check it.
            this.Services().HolidayService.DeleteHoliday(RenvenorContext.Operator.SdKey, SelectedHolidayRow.HolidayDataRow.Id)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "DeleteHoliday")(response);
                    new HandleDeleteHolidayResponseCommand(response).Apply(this);
                });
        }

        /// <summary>
        /// Selects again the row selected before the list was loaded, or the first row.
        /// </summary>
        public void SelectPreviousOrDefaultHolidayRow()
        {
            // Example: previousHolidayId is "12" and the reloaded list has no such row, because it
            // was deleted; the first row is then selected. An empty list gives null. The
            // assignment runs the property setter, so the chosen row's holiday is fetched if it is
            // not cached.
            SelectedHolidayRow = HolidayRows.FirstOrDefault(h => h.HolidayDataRow.Id == previousHolidayId) ?? HolidayRows.FirstOrDefault();
        }

        /// <summary>
        /// Gives the focus back to the list once it is shown again.
        /// </summary>
        public void RefreshList()
        {
            // A new Guid makes the value differ on every call, so its change is always visible to
            // whatever watches it.
            RefreshTokenFocusList = Guid.NewGuid();
        }

        private void LoadHoliday(HolidayViewModel row)
        {
            this.Services().HolidayService.GetHolidayById(RenvenorContext.Operator.SdKey, row.HolidayDataRow.Id)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadHoliday")(response);
                    // Any other response, such as an error already reported above, leaves Holiday
                    // null, so selecting the row again retries the load.
                    var holiday = response as HolidayDTO;
                    if (holiday != null)
                    {
                        // Writes to the row captured when the request started, not to the current
                        // selection, so a late response still fills the right row.
                        row.Holiday = new HolidayInfo(holiday);
                    }
                });
        }

        private void HandleWindowResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                // A window may return the saved holiday's id as a string value. When it does not,
                // the old id is kept, so the reload selects either the saved row or the previous
                // one.
                previousHolidayId = result.Value as string ?? previousHolidayId;
                LoadHolidaysList();
            }
        }

        private IObservable<bool> CanActOnSelection()
        {
            // Re-evaluated each time SelectedHolidayRow or IsBusy changes. StartWith(false) keeps
            // the commands disabled until the first change.
            return this.ObserveProperties(() => SelectedHolidayRow, () => IsBusy)
                .Select(_ => SelectedHolidayRow != null && !IsBusy)
                .StartWith(false);
        }
    }
}
