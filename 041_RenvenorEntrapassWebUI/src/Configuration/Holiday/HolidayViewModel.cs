/*
 * Drives the holiday list screen. LoadHolidaysAsync fetches the holidays sorted by description and
 * reapplies the search filter, and LoadReferencesAsync fetches the data roots used to name sites.
 * A selection goes through DefaultSelection, whose setter finds the holiday by id and sets
 * SelectedHoliday; that in turn updates the enable flags and raises HolidaySelectionChanged.
 * LoadHolidayModelAsync then fetches the full selected holiday, fills the title and the per-site
 * rows, and raises HolidayModelLoaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    /// <summary>
    /// The holiday screen: the searchable list of holidays, the selected holiday's title and its
    /// holiday type per site (or for the system), and the rights behind Add, Edit, Duplicate and Delete.
    /// </summary>
    public class HolidayViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts empty, so LoadHolidayModelAsync still works before LoadReferencesAsync; site rows
        /// then show ids instead of names.
        /// </summary>
        private IEnumerable<DataRootModel> dataRoots = Enumerable.Empty<DataRootModel>();

        public event EventHandler HolidayModelLoaded;

        public event EventHandler<HolidayFieldModel> HolidaySelectionChanged;

        public HolidayViewModel()
        {
            // Add depends only on the operator's right, not on any selection, so it is set once
            // here.
            EnableAdd = Operator.HolidayRight.HasFlag(AccessExtendedRights.New);
        }

        public IEnumerable<HolidayListItemViewModel> Holidays { get; private set; } = new List<HolidayListItemViewModel>();

        public HolidayModel HolidayModel { get; private set; }

        /// <summary>
        /// Pairs of a place name and a holiday type label, rebuilt on each LoadHolidayModelAsync.
        /// </summary>
        public List<KeyValuePair<string, string>> HolidayAssignmentRows { get; } = new List<KeyValuePair<string, string>>();

        public bool EnableAdd { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool EnableEdit { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool EnableDuplicate { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool EnableDelete { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool HolidaySelected { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool ResultsFound { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool NoResultsFound { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool IsNoHolidayInSystem { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool NoHolidaySelectedMessageDisplay { get => GetProperty<bool>(); set => SetProperty(value); }

        public string HolidayTitle { get => GetProperty<string>(); set => SetProperty(value); }

        public string HolidayTitleExtra { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// The search text: the holidays whose description does not hold it are hidden.
        /// </summary>
        public string FilterText
        {
            get => GetProperty<string>();
            set
            {
                SetProperty(value);
                ApplyFilter();
            }
        }

        /// <summary>
        /// The id of the holiday to select; setting it selects that holiday.
        /// </summary>
        public int DefaultSelection
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                // An id that is not in the list clears the selection.
                SelectedHoliday = Holidays.FirstOrDefault(h => h.Holiday.Id == value)?.Holiday;
            }
        }

        public HolidayFieldModel SelectedHoliday
        {
            get => GetProperty<HolidayFieldModel>();
            private set
            {
                SetProperty(value);
                var selected = value != null;
                HolidaySelected = selected;
                // The no-selection message shows only when there are holidays to pick from.
                NoHolidaySelectedMessageDisplay = !selected && Holidays.Any();
                // Edit needs only the View right, while Duplicate and Delete need their own flags;
                // all three stay off without a selection.
                EnableEdit = selected && Operator.HolidayRight.HasFlag(AccessExtendedRights.View);
                EnableDuplicate = selected && Operator.HolidayRight.HasFlag(AccessExtendedRights.Duplicate);
                EnableDelete = selected && Operator.HolidayRight.HasFlag(AccessExtendedRights.Delete);
                // Raised on every set, including when the same holiday is set again.
                HolidaySelectionChanged?.Invoke(this, value);
            }
        }

        public async Task LoadHolidaysAsync(CancellationToken cancellationToken)
        {
            var holidays = await ApplicationContext.HolidayService.GetHolidayListAsync(cancellationToken);
            Holidays = holidays.OrderBy(h => h.Description).Select(h => new HolidayListItemViewModel(h)).ToList();
            // Judged on the full list before filtering, unlike ResultsFound.
            IsNoHolidayInSystem = !Holidays.Any();
            ApplyFilter();
        }

        /// <summary>
        /// Loads the sites that the holiday types are shown for.
        /// </summary>
        public async Task LoadReferencesAsync(CancellationToken cancellationToken)
        {
            dataRoots = await ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken) ?? Enumerable.Empty<DataRootModel>();
        }

        public void SelectDefaultOrFirstHoliday()
        {
            // Assigning DefaultSelection to itself reruns its setter, which selects the holiday
            // again; when the stored id is no longer listed, the first visible holiday is taken
            // instead.
            if (Holidays.Any(h => h.Holiday.Id == DefaultSelection))
                DefaultSelection = DefaultSelection;
            else
                SelectFirstHoliday();
        }

        public void SelectFirstHoliday()
        {
            // Only visible holidays count, so the first match of the current filter is chosen;
            // when none is visible, 0 is assigned.
            DefaultSelection = Holidays.FirstOrDefault(h => h.Visibility == ENVisibility.Visible)?.Holiday.Id ?? 0;
        }

        /// <summary>
        /// Loads the selected holiday and its holiday type per site, then raises <see cref="HolidayModelLoaded"/>.
        /// </summary>
        public async Task LoadHolidayModelAsync(CancellationToken cancellationToken)
        {
            // A holiday must be selected, because the id is taken from SelectedHoliday.
            HolidayModel = await ApplicationContext.HolidayService.GetHolidayAsync(SelectedHoliday.Id, cancellationToken);
            HolidayTitle = HolidayModel.PrimaryName;
            // The date is shown in the current culture's short format, or as null for a holiday
            // without a date.
            HolidayTitleExtra = HolidayModel.HolidayDate?.ToShortDateString();

            // Cleared first, so rows from the previously loaded holiday never mix with the new
            // ones.
            HolidayAssignmentRows.Clear();
            if (HolidayModel.HolidaySystem == true)
            {
                HolidayAssignmentRows.Add(new KeyValuePair<string, string>(SR.System, HolidayTypeName(HolidayModel.HolidaySystemRange)));
            }
            else
            {
                foreach (var item in HolidayModel.HolidayItems ?? new List<HolidayItemModel>())
                {
                    // A site that is not among the loaded data roots is named by its id instead.
                    var description = dataRoots.FirstOrDefault(root => root.Id == item.Id)?.Description ?? item.Id.ToString();
                    HolidayAssignmentRows.Add(new KeyValuePair<string, string>(description, HolidayTypeName(item.HolidayRange)));
                }
            }

            HolidayModelLoaded?.Invoke(this, EventArgs.Empty);
        }

        public async Task<bool> DeleteHolidayAsync(int holidayId, CancellationToken cancellationToken)
        {
            return await ApplicationContext.HolidayService.DeleteAsync(holidayId, cancellationToken);
        }

        private void ApplyFilter()
        {
            var filter = FilterText ?? string.Empty;
            foreach (var item in Holidays)
            {
                // Case-insensitive substring match in the current culture. A null or empty filter
                // is found at index 0 of every description, so all holidays show.
                item.Visibility = (item.Holiday.Description ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0
                    ? ENVisibility.Visible
                    : ENVisibility.Collapsed;
            }

            ResultsFound = Holidays.Any(h => h.Visibility == ENVisibility.Visible);
            // Separates "nothing matches" from "no holidays at all": with an empty list,
            // ResultsFound and NoResultsFound are both false.
            NoResultsFound = Holidays.Any() && !ResultsFound;
        }

        /// <summary>
        /// Null, and any value other than the four types, shows the None label.
        /// </summary>
        private static string HolidayTypeName(HolidayRangeType? range) => range switch
        {
            HolidayRangeType.HolidayType1 => SR.Hol1,
            HolidayRangeType.HolidayType2 => SR.Hol2,
            HolidayRangeType.HolidayType3 => SR.Hol3,
            HolidayRangeType.HolidayType4 => SR.Hol4,
            _ => SR.None
        };
    }
}
