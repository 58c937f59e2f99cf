/*
 * Holds the state behind the schedule screen: the site list, the selected site and schedule, which
 * buttons are enabled and which panels are visible. Each button's enabled setter combines the
 * requested value with the operator's schedule rights, so callers pass only the screen's own
 * condition. LoadDataAsync fills Sites from the system service. CheckIsSaltoSite reads
 * SelectedSite, so it must run after that property is set. DeleteSchedule acts on SelectedSchedule
 * after a modal confirmation. The default site and monitored schedule are read from and written to
 * the operator space, so their values live there and not in this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Schedule
{
    /// <summary>
    /// The schedule screen: the operator's sites (listed only with enhanced schedules) and the system,
    /// the selected site's schedule, and the state of its panels and buttons.
    /// </summary>
    public class ScheduleMainViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts with only the placeholder shown; the filter, content, no-schedule and extended
        /// panels stay collapsed until they are set otherwise.
        /// </summary>
        public ScheduleMainViewModel()
        {
            PlaceHolderVisibility = ENVisibility.Visible;
            FilterVisibility = ENVisibility.Collapsed;
            ContentVisibility = ENVisibility.Collapsed;
            NoScheduleVisibility = ENVisibility.Collapsed;
            ScheduleExtendedVisibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Whether schedules are kept per site (else only the system's).
        /// </summary>
        public bool EnhanceSchedule => Operator.EnhanceSchedule == true;

        public IEnumerable<DataRootModel> Sites { get; set; } = new List<DataRootModel>();

        public DataRootModel SelectedSite { get => GetProperty<DataRootModel>(); set => SetProperty(value); }

        public ScheduleModel SelectedSchedule { get => GetProperty<ScheduleModel>(); set => SetProperty(value); }

        public bool IsSaltoSite { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool AddEnabled
        {
            get => GetProperty<bool>();
            set
            {
                // Add stays off without the New right.
                SetProperty(value && Operator.ScheduleRight.HasFlag(AccessExtendedRights.New));
                // Reads AddEnabled back instead of using value, so the add-continue visibility
                // follows the rights-filtered result: passing true without the New right stores
                // false and collapses it.
                SelectAddContinueVisibility = AddEnabled ? ENVisibility.Visible : ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Edit, duplicate and delete follow the same pattern, each with its own right (View for
        /// edit), so setting EditEnabled to true with only the New right still stores false.
        /// </summary>
        public bool EditEnabled { get => GetProperty<bool>(); set => SetProperty(value && Operator.ScheduleRight.HasFlag(AccessExtendedRights.View)); }

        public bool DuplicateEnabled { get => GetProperty<bool>(); set => SetProperty(value && Operator.ScheduleRight.HasFlag(AccessExtendedRights.Duplicate)); }

        public bool DeleteEnabled { get => GetProperty<bool>(); set => SetProperty(value && Operator.ScheduleRight.HasFlag(AccessExtendedRights.Delete)); }

        public ENVisibility FilterVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        public ENVisibility ContentVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        public ENVisibility PlaceHolderVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        public ENVisibility NoScheduleVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        public ENVisibility SelectAddContinueVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        public ENVisibility ScheduleExtendedVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        #region OperatorSpace
        /// <summary>
        /// Both getter and setter go straight to the operator space's schedule section; this view
        /// model keeps no copy.
        /// </summary>
        public int OperatorSpaceDefaultSiteSelection
        {
            get => ApplicationContext.OperatorSpace.Schedules.DefaultSite;
            set => ApplicationContext.OperatorSpace.Schedules.DefaultSite = value;
        }

        public int OperatorSpaceDefaultScheduleSelection
        {
            // The first monitored id, 0 when there is none; the setter keeps that one id.
            get => ApplicationContext.OperatorSpace.Schedules.Monitored?.ElementAtOrDefault(0) ?? 0;
            set => ApplicationContext.OperatorSpace.Schedules.Monitored = new System.Collections.ObjectModel.ObservableCollection<int> { value };
        }
        #endregion

        /// <summary>
        /// Loads the operator's sites.
        /// </summary>
        public async Task LoadDataAsync(CancellationToken cancellationToken)
        {
            // A null service result becomes an empty list, so Sites is never null after loading.
            Sites = (await ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken))?.ToList() ?? new List<DataRootModel>();
        }

        /// <summary>
        /// A site is a Salto site when Salto is configured and one of its doors is a Salto door.
        /// </summary>
        public async Task CheckIsSaltoSite(CancellationToken cancellationToken)
        {
            // Having no site, a site id of 0, or Salto not being configured all give false without
            // calling the door service.
            if (SelectedSite == null || SelectedSite.Id == 0 || !Operator.IsSaltoConfigured)
            {
                IsSaltoSite = false;
                return;
            }

            // Fetches the site's doors with all extra fields; any door with ExternalType above 0
            // makes it a Salto site, and an empty list gives false.
            var doors = await ApplicationContext.DoorService.GetListOwnerAsync(SelectedSite.Id, false, DoorExtraFieldType.All, cancellationToken);
            IsSaltoSite = doors.Any(door => door.ExternalType > 0);
        }

        /// <summary>
        /// Deletes the selected schedule once the operator confirms; false when not confirmed or refused.
        /// </summary>
        public async Task<bool> DeleteSchedule(CancellationToken cancellationToken)
        {
            // The confirmation is modal, so its result is known when the call returns; anything
            // but OK returns false without calling the service.
            var result = ApplicationContext.WindowManager.ShowDeleteConfirmation(null, SR.Delete, SR.DeleteMessage);
            if (result.WindowResult != ENWindowResult.OK)
                return false;

            try
            {
                // The service's own boolean is passed back, so a refused delete also yields false.
                return await ApplicationContext.ScheduleService.DeleteAsync(SelectedSchedule.Id, cancellationToken);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                // Other failures are shown to the operator and reported as false; a cancellation
                // is not caught and reaches the caller.
                ApplicationContext.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
                return false;
            }
        }
    }
}
