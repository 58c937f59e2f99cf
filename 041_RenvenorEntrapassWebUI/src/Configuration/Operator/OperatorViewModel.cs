/*
 * Loads the operator list and keeps two views of it: the full sorted list, and the list as
 * filtered by the header's search. LoadDataAsync reads operators, security levels and workspaces
 * from the operator service, fills each operator's level and workspace names by id, and wraps them
 * in item view models sorted by description. ApplyFilter and OperatorErrorMessage read from that
 * full list, so LoadDataAsync has to run first. After each load or filter, the three message flags
 * are set again. DeleteOperatorAsync acts on SelectedOperator, which must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    /// <summary>
    /// The operator screen: the operators (all, and as filtered by the header's search), the
    /// selected one, the grid or table view, and the empty-list messages.
    /// </summary>
    public class OperatorViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised when the filter has set a new <see cref="OperatorList"/>.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// The sorted list from the last load. Only LoadDataAsync replaces it, and ApplyFilter
        /// always filters from it.
        /// </summary>
        public IEnumerable<OperatorListItemViewModel> MasterOperatorList { get; private set; } = new List<OperatorListItemViewModel>();

        /// <summary>
        /// This is either the same instance as MasterOperatorList (after a load, or when the search
        /// is empty) or a new filtered list.
        /// </summary>
        public IEnumerable<OperatorListItemViewModel> OperatorList { get; set; } = new List<OperatorListItemViewModel>();

        public OperatorListItemViewModel SelectedOperator
        {
            get => GetProperty<OperatorListItemViewModel>();
            set
            {
                SetProperty(value);
                // IsOperatorSelected follows the selection, so setting null, as each load does,
                // clears it.
                IsOperatorSelected = value != null;
            }
        }

        public bool IsOperatorSelected { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool ClearFiltersEnabled { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool ShowTable
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value);
                // The private setter means ShowTable is the only way to change PageViewMode.
                PageViewMode = value ? PageViewMode.TableView : PageViewMode.GridView;
            }
        }

        public PageViewMode PageViewMode { get => GetProperty<PageViewMode>(); private set => SetProperty(value); }

        public bool DisplayOperators { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool DisplayNoOperatorsInSystem { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool DisplayNoOperatorsFound { get => GetProperty<bool>(); set => SetProperty(value); }

        /// <summary>
        /// Reads the operators; the items of the previous load are handed to <paramref name="removed"/>
        /// and each new item to <paramref name="added"/>.
        /// </summary>
        public async Task LoadDataAsync(Action<IEnumerable<OperatorListItemViewModel>> removed, Action<OperatorListItemViewModel> added, CancellationToken cancellationToken)
        {
            // The three service calls run one after another. If any of them throws or is
            // cancelled, the method stops before the lists are swapped, so the previous lists stay
            // in place.
            var operators = (await ApplicationContext.OperatorService.GetListAsync(OperatorInfoExtraFieldType.Standard, cancellationToken)).ToList();
            var securityLevels = await ApplicationContext.OperatorService.GetSecurityLevelsAsync(cancellationToken);
            var workspaces = await ApplicationContext.OperatorService.GetWorkspacesAsync(cancellationToken);
            foreach (var model in operators)
            {
                // An id with no match leaves the name null. Each lookup is a linear search over
                // the fetched list.
                model.SecurityLevelName = securityLevels.FirstOrDefault(level => level.Id == model.SecurityLevelId)?.Description;
                model.WorkspaceName = workspaces.FirstOrDefault(workspace => workspace.Id == model.WorkspaceId)?.Description;
            }

            // The old items are handed over before the new ones are added. On the first load this
            // is the initial empty list.
            removed(MasterOperatorList);
            var items = operators.OrderBy(o => o.Description).Select(o => new OperatorListItemViewModel(o)).ToList();
            items.ForEach(added);
            MasterOperatorList = items;
            // Any earlier filter is dropped, so every operator shows until ApplyFilter runs again.
            OperatorList = items;
            // Cleared because the old item objects are no longer in the list.
            SelectedOperator = null;
            OperatorErrorMessage();
        }

        public async Task LoadOperatorPictureAsync(CancellationToken cancellationToken)
        {
            // ToList makes a snapshot, so a reload that replaces MasterOperatorList during the
            // awaits does not disturb the loop. Pictures load one at a time, in order.
            foreach (var item in MasterOperatorList.ToList())
            {
                await item.LoadOperatorPictureAsync(cancellationToken);
            }
        }

        /// <summary>
        /// Keeps the operators whose field (an <see cref="OperatorSearchField"/> name) holds the text.
        /// </summary>
        public void ApplyFilter(string searchText, string field)
        {
            // Enum.Parse is case-sensitive here and throws on a name that is not an
            // OperatorSearchField member.
            var searchField = (OperatorSearchField)Enum.Parse(typeof(OperatorSearchField), field);
            // A null field value counts as empty, so it never matches non-empty text. Example:
            // "SMI" on Description matches "John Smith", because IndexOf ignores case.
            OperatorList = string.IsNullOrEmpty(searchText)
                ? MasterOperatorList
                : MasterOperatorList.Where(item => (FieldValue(item.Model, searchField) ?? string.Empty)
                    .IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
            OperatorErrorMessage();
            // Raised after the flags are set, so handlers see the new flags.
            Search?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets which message the list shows: none in the system, none found, or the operators.
        /// </summary>
        public void OperatorErrorMessage()
        {
            // At most one flag is true. Example: 5 operators with 0 matches gives only
            // DisplayNoOperatorsFound, and 0 operators gives only DisplayNoOperatorsInSystem.
            DisplayNoOperatorsInSystem = !MasterOperatorList.Any();
            DisplayNoOperatorsFound = MasterOperatorList.Any() && !OperatorList.Any();
            DisplayOperators = OperatorList.Any();
        }

        public async Task DeleteOperatorAsync(CancellationToken cancellationToken)
        {
            // Deletes through the service only. The lists stay unchanged until the next load.
            await ApplicationContext.OperatorService.DeleteAsync(SelectedOperator.Model.Id, cancellationToken);
        }

        /// <summary>
        /// Any field other than the two named ones searches Description.
        /// </summary>
        private static string FieldValue(OperatorInfoFieldModel model, OperatorSearchField field) => field switch
        {
            OperatorSearchField.OperatorLoginName => model.OperatorLoginName,
            OperatorSearchField.Email => model.Email,
            _ => model.Description
        };
    }
}
