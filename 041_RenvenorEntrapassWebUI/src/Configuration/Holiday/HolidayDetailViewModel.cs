/*
 * Backs the holiday editor. Initialize fetches or creates a HolidayModel and builds two sets of
 * rows: one per data root, holding the type found for it, and a single System row.
 * SaveHolidayAsync copies either the System row or the site rows back into the model, then adds or
 * updates the holiday depending on whether it has an id. Initialize must finish before Date or
 * HolidaySystem is set, because their setters write into Holiday.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    /// <summary>
    /// The holiday editor (add, edit, duplicate): names, date, recurrence, and the holiday type the
    /// holiday has for the whole system or per site (data root).
    /// </summary>
    public class HolidayDetailViewModel : ViewModelBase
    {
        public HolidayModel Holiday
        {
            get => GetProperty<HolidayModel>();
            private set => SetProperty(value);
        }

        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                // HasFlag holds only when the operator's holiday right contains every bit of the
                // value, so Save is enabled exactly when that right includes the needed flag.
                SaveEnabled = Operator.HolidayRight.HasFlag(value);
            }
        }

        public bool SaveEnabled
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public DateTime? Date
        {
            get => Holiday?.HolidayDate;
            set
            {
                Holiday.HolidayDate = value;
                OnPropertyChanged();
            }
        }

        public bool HolidaySystem
        {
            // Comparing with true makes both a missing holiday and a null flag read as false.
            get => Holiday?.HolidaySystem == true;
            set
            {
                Holiday.HolidaySystem = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<HolidayItemViewModel> SitesHolidayItems { get; private set; } = new List<HolidayItemViewModel>();

        public IEnumerable<HolidayItemViewModel> SystemOnlyHolidayItem { get; private set; } = new List<HolidayItemViewModel>();

        /// <summary>
        /// Loads the holiday (a copy without id when duplicating), or a new one, and one row per site.
        /// </summary>
        public async Task Initialize(int? holidayId, bool duplicate, CancellationToken cancellationToken)
        {
            var holiday = holidayId.HasValue
                ? await ApplicationContext.HolidayService.GetHolidayAsync(holidayId.Value, cancellationToken)
                : new HolidayModel { HolidayRecurring = false, HolidaySystem = false, HolidayItems = new List<HolidayItemModel>() };
            if (duplicate)
            {
                // An id of 0 makes SaveHolidayAsync add the copy as a new holiday instead of
                // updating the original.
                holiday.Id = 0;
            }

            var items = holiday.HolidayItems ?? new List<HolidayItemModel>();
            var dataRoots = await ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken);
            // Each data root gets a row whose range comes from the holiday item with the same id;
            // it stays null (None) when the holiday has no item for that root.
            SitesHolidayItems = dataRoots
                .Select(root => new HolidayItemViewModel(root.Id, root.Description, GetIconType(root.Component),
                    items.FirstOrDefault(item => item.Id == root.Id)?.HolidayRange))
                .ToList();
            // The System row uses id 0 and, when the holiday has no system range yet, starts with
            // HolidayType1.
            SystemOnlyHolidayItem = new List<HolidayItemViewModel>
            {
                new HolidayItemViewModel(0, SR.System, IconType.System, holiday.HolidaySystemRange ?? HolidayRangeType.HolidayType1)
            };

            // Holiday is set only after both row sets are built. Date and HolidaySystem are raised
            // by hand because they read through Holiday rather than storing their own values.
            Holiday = holiday;
            OnPropertyChanged(nameof(Date));
            OnPropertyChanged(nameof(HolidaySystem));
        }

        /// <summary>
        /// Adds the holiday when it has no id yet, else updates it.
        /// </summary>
        public async Task<bool> SaveHolidayAsync(CancellationToken cancellationToken)
        {
            if (HolidaySystem)
            {
                // For a system-wide holiday, the range comes from the single System row and the
                // site items are emptied, so only one of the two kinds is saved.
                Holiday.HolidaySystemRange = SystemOnlyHolidayItem.First().HolidayRange;
                Holiday.HolidayItems = new List<HolidayItemModel>();
            }
            else
            {
                Holiday.HolidaySystemRange = null;
                // Per site, rows left on None are dropped, so a site appears in HolidayItems only
                // with a type from 1 to 4.
                Holiday.HolidayItems = SitesHolidayItems
                    .Where(item => item.HolidayRange.HasValue)
                    .Select(item => new HolidayItemModel { Id = item.Id, HolidayRange = item.HolidayRange })
                    .ToList();
            }

            // Id 0 marks a holiday that is not yet stored: new holidays and duplicates go to
            // AddAsync, and all others go to UpdateAsync.
            return Holiday.Id == 0
                ? await ApplicationContext.HolidayService.AddAsync(Holiday, cancellationToken)
                : await ApplicationContext.HolidayService.UpdateAsync(Holiday, cancellationToken);
        }

        /// <summary>
        /// Sites and gateways get their own icons; every other component type shows the connection
        /// icon.
        /// </summary>
        private static IconType GetIconType(ComponentType component) => component switch
        {
            ComponentType.Site => IconType.Site,
            ComponentType.Gateway => IconType.Gateway,
            _ => IconType.Connection
        };
    }
}
