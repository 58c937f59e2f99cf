/*
 * Lists the schedules of one gateway site. The constructor loads the sites and selects the first
 * one, and the site setter then loads that site's schedules sorted by description. Selecting a
 * schedule asks its row to load the full schedule, once. Add and clone open the schedule window
 * through model commands, and a close with OK reloads the schedules of the current site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.Schedules;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Configuration.Schedule
{
    /// <summary>
    /// The schedule list of the configuration menu: the gateway sites, the schedules of the selected
    /// one (the selected schedule loaded from the server), and add and clone through the schedule
    /// window.
    /// </summary>
    public class SchedulesViewModel : ViewModelBase
    {
        public IEnumerable<GatewaySiteInfo> GatewaySiteInfos
        {
            get { return GetValue(() => GatewaySiteInfos); }
            set { SetValue(() => GatewaySiteInfos, value); }
        }

        /// <summary>
        /// Selecting a site lists its schedules.
        /// </summary>
        public GatewaySiteInfo SelectedGatewaySiteInfo
        {
            get { return GetValue(() => SelectedGatewaySiteInfo); }
            set
            {
                // Any non-null site starts a new request, even the same site again. A null site
                // leaves the old list in place.
                SetValue(() => SelectedGatewaySiteInfo, value);
                if (value != null)
                {
                    LoadSchedules();
                }
            }
        }

        public IEnumerable<ScheduleViewModel> Schedules
        {
            get { return GetValue(() => Schedules); }
            set { SetValue(() => Schedules, value); }
        }

        /// <summary>
        /// A selected schedule not loaded yet is loaded from the server.
        /// </summary>
        public ScheduleViewModel SelectedSchedule
        {
            get { return GetValue(() => SelectedSchedule); }
            set
            {
                SetValue(() => SelectedSchedule, value);
                // A non-null Schedule skips the call, so a row that is already loaded is not
                // requested again.
                if (value != null && value.Schedule == null)
                {
                    value.LoadSchedule();
                }
            }
        }

        public ICommand AddScheduleCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddScheduleCommand",
                    builder => builder.Execute(() => new AddNewScheduleCommand(RenvenorContext).Apply(this)).Callback(HandleWindowResult));
            }
        }

        public ICommand CloneScheduleCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("CloneScheduleCommand",
                    builder => builder.Execute(() => new CloneScheduleModelCommand().Apply(this)).Callback(HandleWindowResult));
            }
        }

        /// <summary>
        /// The sites are loaded as the screen is made.
        /// </summary>
        public SchedulesViewModel()
        {
            LoadGatewaySites();
        }

        /// <summary>
        /// The sites are the generic list of sites; the first one is selected.
        /// </summary>
        public void LoadGatewaySites()
        {
            IsBusy = true;
            // The site component type is sent as its integer value in text, through the generic
            // component list.
            ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentList(RenvenorContext.Operator.SdKey, ((int)ComponentType.SITE).ToString())
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadGatewaySites")(response);
                    // A response that is not the row array, or that has null Items, gives an empty
                    // site list. FirstOrDefault then selects null, so no schedules load.
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    // IsBusy is cleared before the first site is selected. That site's setter sets
                    // it again for its schedules request.
                    IsBusy = false;
                    GatewaySiteInfos = rows == null || rows.Items == null
                        ? new List<GatewaySiteInfo>()
                        : rows.Items.Select(row => new GatewaySiteInfo(row)).ToList();
                    // Selecting through the property runs its setter, which starts LoadSchedules
                    // for this site.
                    SelectedGatewaySiteInfo = GatewaySiteInfos.FirstOrDefault();
                });
        }

        public void LoadSchedules()
        {
            IsBusy = true;
            // Asks for the schedules of whatever site is selected at call time.
            this.Services().ScheduleService.GetSchedulesForSite(RenvenorContext.Operator.SdKey, SelectedGatewaySiteInfo.Id)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadSchedules")(response);
                    var schedules = response as ArrayOfLightComponentOfSchedule;
                    IsBusy = false;
                    // The rows are ordered by Description, so "Night" comes before "Weekday". Any
                    // other response shows an empty list.
                    Schedules = schedules == null || schedules.Items == null
                        ? new List<ScheduleViewModel>()
                        : schedules.Items.Select(s => new ScheduleViewModel(s)).OrderBy(s => s.Description).ToList();
                });
        }

        private void HandleWindowResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                // Only the current site's schedules are reloaded; the site list stays as it is.
                LoadSchedules();
            }
        }
    }
}
