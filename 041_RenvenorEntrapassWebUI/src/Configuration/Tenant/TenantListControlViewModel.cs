/*
 * Drives a tenant list screen. Tenant groups load sorted by description, and the operator picks a
 * group. That group's tenants then load into table rows, and typed filter text is applied to the
 * groups after a one-second pause. Selection setters cascade into boolean flags, and each button
 * flag is ANDed with the operator's TenantListRight rights. LoadTenantGroupsAsync must run before
 * the selection helpers or the filter have anything to work on, because TenantGroups is null until
 * then. LoadTenantListAsync reads SelectedTenantGroup, so it should follow a group selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantListControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the source for the pending filter delay; each new keystroke cancels it and
        /// replaces it.
        /// </summary>
        private CancellationTokenSource delayCancellationToken;

        public TenantListControlViewModel()
        {
            this.Tenants = new List<TenantTableItemViewModel>();

            // EnableAdd and EnableTenantDelete are fixed from rights here; no selection change
            // resets them, and EnableTenantDelete's setter applies no rights mask.
            this.EnableAdd = this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Add);
            this.EnableTenantDelete = this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Delete);
        }

        /// <summary>
        /// Reads and writes OperatorSpace.TenantList.DefaultSite directly rather than a local
        /// field; SelectDefaultOrFirstTenantGroup prefers the group with this id.
        /// </summary>
        public int DefaultSelection
        {
            get => this.ApplicationContext.OperatorSpace.TenantList.DefaultSite;
            set => this.ApplicationContext.OperatorSpace.TenantList.DefaultSite = value;
        }

        /// <summary>
        /// Tenant id that GetFirstOrDefaultTenant prefers before falling back to the first row.
        /// </summary>
        public int DefaultTenant { get; set; }

        public EventHandler SelectedTenantGroupChanged { get; set; }

        public EventHandler<CLabelImageButton> DeleteButtonCreated { get; set; }

        public string TenantGroupTitle => this.SelectedTenantGroup?.Description ?? string.Empty;

        public TenantGroupFieldModel SelectedTenantGroup
        {
            get => this.GetProperty<TenantGroupFieldModel>();
            // Order matters: the tenant is cleared and SelectedTenantGroupChanged fires before
            // TenantGroupSelected updates the button flags. Handlers therefore see the new group
            // and a null tenant, but still see the old enable flags.
            set
            {
                this.SetProperty(value);
                this.OnPropertyChanged(nameof(this.TenantGroupTitle));

                this.SelectedTenant = null;
                this.SelectedTenantGroupChanged?.Invoke(this, null);

                this.TenantGroupSelected = value != null;
            }
        }

        public TenantFieldModel SelectedTenant
        {
            get => this.GetProperty<TenantFieldModel>();
            set
            {
                this.SetProperty(value);
                this.TenantSelected = value != null;
            }
        }

        public IList<TenantGroupListItemViewModel> TenantGroups
        {
            get;
            private set;
        }

        public IList<TenantTableItemViewModel> Tenants
        {
            get;
            private set;
        }

        /// <summary>
        /// Selecting a tenant requests edit; EnableTenantEdit still drops it to false without the
        /// Edit right.
        /// </summary>
        public bool TenantSelected
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                this.EnableTenantEdit = value;
            }
        }

        public bool EnableAdd
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Each Enable* setter ANDs the requested value with one right, so setting EnableDelete to
        /// true for an operator without Delete leaves it false.
        /// </summary>
        public bool EnableDelete
        {
            get => this.GetProperty<bool>();
            set
            {
                value &= this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Delete);
                this.SetProperty(value);
            }
        }

        public bool EnableDuplicate
        {
            get => this.GetProperty<bool>();
            set
            {
                value &= this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Copy);
                this.SetProperty(value);
            }
        }

        public bool EnableEdit
        {
            get => this.GetProperty<bool>();
            set
            {
                value &= this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Edit);
                this.SetProperty(value);
            }
        }

        public bool EnableTenantAdd
        {
            get => this.GetProperty<bool>();
            set
            {
                value &= this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Add);
                this.SetProperty(value);
            }
        }

        public bool EnableTenantEdit
        {
            get => this.GetProperty<bool>();
            set
            {
                value &= this.Operator.TenantListRight.HasFlag(AccessExtendedRights.Edit);
                this.SetProperty(value);
            }
        }

        public bool EnableTenantDelete
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// A group selection fans out to the four group-level buttons and hides the "no group
        /// selected" message.
        /// </summary>
        public bool TenantGroupSelected
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);

                this.EnableTenantAdd = value;
                this.EnableDelete = value;
                this.EnableDuplicate = value;
                this.EnableEdit = value;
                this.NoTenantGroupSelectedMessageDisplay = !value;
            }
        }

        public bool ResultsFound
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                this.NoResultsFound = !value;
            }
        }

        /// <summary>
        /// These two messages show only when groups exist; their value is computed only when their
        /// driver is set, not when IsTenantGroupInSystem changes later.
        /// </summary>
        public bool NoResultsFound
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value && this.IsTenantGroupInSystem);
        }

        public bool NoTenantGroupSelectedMessageDisplay
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value && this.IsTenantGroupInSystem);
        }

        public bool IsTenantGroupInSystem
        {
            get => this.GetProperty<bool>();
            set
            {
                this.SetProperty(value);
                this.IsNoTenantGroupInSystem = !value;
            }
        }

        public bool IsNoTenantGroupInSystem
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value);
        }

        public string FilterText
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                this.StartDelayedFilter();
            }
        }

        /// <summary>
        /// Debounces typing: each call cancels the previous delay, so typing "a" then "b" within a
        /// second runs Filter once, one second after "b". The earlier wait ends in
        /// OperationCanceledException, which is swallowed.
        /// </summary>
        public async void StartDelayedFilter()
        {
            this.delayCancellationToken?.Cancel();
            this.delayCancellationToken = new CancellationTokenSource();

            try
            {
                await Task.Delay(1000, this.delayCancellationToken.Token);
                this.Filter();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Each group applies the text to itself; ResultsFound is true if any group remains
        /// visible, and false when no groups are loaded.
        /// </summary>
        private void Filter()
        {
            this.TenantGroups?.ForEach(x => x.Filter(this.FilterText));
            this.ResultsFound = this.TenantGroups?.Any(m => m.IsVisible) ?? false;
        }

        public void SelectFirstTenantGroup()
        {
            // Selects null, with all its cascades, when no groups are loaded.
            this.SelectedTenantGroup = this.TenantGroups?.FirstOrDefault()?.TenantGroup;
        }

        public void SelectTenantGroup(int groupId)
        {
            this.SelectedTenantGroup = this.TenantGroups?.FirstOrDefault(group => group.TenantGroup.Id == groupId)?.TenantGroup;
        }

        /// <summary>
        /// Falls back to the first group in description order. For example, groups with ids 7 and
        /// 3, sorted as 7 then 3, and DefaultSelection 9 select group 7.
        /// </summary>
        public void SelectDefaultOrFirstTenantGroup()
        {
            var tenantGroup = this.TenantGroups?.FirstOrDefault(t => t.TenantGroup.Id == this.DefaultSelection);
            if (tenantGroup == null)
            {
                if (this.TenantGroups?.Any() ?? false)
                {
                    tenantGroup = this.TenantGroups?.FirstOrDefault();
                }
            }
            this.SelectedTenantGroup = tenantGroup?.TenantGroup;
        }

        public TenantTableItemViewModel GetFirstOrDefaultTenant()
        {
            // Tenants can be null when no group is selected, so each access here is null-guarded.
            var tenant = this.Tenants?.FirstOrDefault(tenant => tenant.Tenant.Id == this.DefaultTenant);
            if (tenant == null)
            {
                if (this.Tenants?.Any() ?? false)
                {
                    tenant = this.Tenants.FirstOrDefault();
                }
            }

            return tenant;
        }

        /// <summary>
        /// Clears the selection only when the service reports success and the deleted id is the
        /// selected one; the Tenants list itself is left unchanged.
        /// </summary>
        public async Task<bool> DeleteTenant(int tenantId, CancellationToken cancellationToken)
        {
            var result = await this.ApplicationContext.TenantService.DeleteAsync(tenantId, cancellationToken);
            if (result)
            {
                if (this.SelectedTenant?.Id == tenantId)
                {
                    this.SelectedTenant = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Clearing the group runs the full SelectedTenantGroup cascade, including
        /// SelectedTenantGroupChanged.
        /// </summary>
        public async Task<bool> DeleteTenantGroupAsync(int tenantGroupId, CancellationToken cancellationToken)
        {
            var result = await this.ApplicationContext.TenantService.DeleteGroupAsync(tenantGroupId, cancellationToken);
            if (result)
            {
                if (this.SelectedTenantGroup?.Id == tenantGroupId)
                {
                    this.SelectedTenantGroup = null;
                }
            }

            return result;
        }

        public async Task LoadTenantGroupsAsync(CancellationToken cancellationToken)
        {
            // Requests only the Id and Description fields.
            var tenantGroup = await this.ApplicationContext.TenantService.GetGroupListAsync(TenantGroupFieldType.Id | TenantGroupFieldType.Description, cancellationToken);
            this.TenantGroups = tenantGroup.OrderBy(x => x.Description).Select(tenant => new TenantGroupListItemViewModel(tenant, this)).ToList();

            this.OnPropertyChanged(nameof(this.TenantGroups));

            this.IsTenantGroupInSystem = this.TenantGroups?.Any() ?? false;
            // Recomputes the flags from the current selection, which is not checked against the
            // reloaded list; this runs after IsTenantGroupInSystem so the message flags see the
            // new value.
            this.TenantGroupSelected = this.SelectedTenantGroup is not null;

            // Reapplies the current filter text at once instead of waiting for the debounce.
            this.Filter();
        }

        public async Task LoadTenantListAsync(CancellationToken cancellationToken)
        {
            if (this.SelectedTenantGroup != null)
            {
                // Loads all fields for the selected group's tenants plus the standard schedule
                // list. Each row gets the schedule whose Id equals its TenantScheduleId, or null
                // if none matches. The group's TenantIdLength and PinLength set the zero padding.
                var result = await this.ApplicationContext.TenantService.GetListAsync(TenantFieldType.All, new TenantOptions { GroupId = this.SelectedTenantGroup.Id }, cancellationToken);
                var schedules = await this.ApplicationContext.ScheduleService.GetListAsync(ScheduleExtraFieldType.Standard, cancellationToken);
                this.Tenants = result
                    .OrderBy(x => x.Description)
                    .Select(t => new TenantTableItemViewModel(t, this.SelectedTenantGroup.TenantIdLength, this.SelectedTenantGroup.PinLength, schedules.Where(s => s.Id == t.TenantScheduleId).FirstOrDefault(), this.DeleteButtonCreated)).ToList();
            }
            else
            {
                // With no group selected, Tenants becomes null rather than empty.
                this.Tenants = null;
            }

            this.OnPropertyChanged(nameof(this.Tenants));
        }
    }

    /// <summary>
    /// One table row: the tenant's display strings, its schedule and an optional delete button.
    /// </summary>
    public class TenantTableItemViewModel : ViewModelBase
    {
        public TenantTableItemViewModel(TenantFieldModel tenant, short? idLength, short? pinLength, ScheduleFieldModel schedule)
        {
            this.Tenant = tenant;

            this.Name = tenant.TenantName ?? string.Empty;

            // A length of 4 yields format "0000", so 42 shows as "0042"; a null length yields an
            // empty format, which prints the plain number. Longer values are never cut: 12345
            // stays "12345".
            var idFormatString = new string('0', idLength.GetValueOrDefault());

            var pinFormatString = new string('0', pinLength.GetValueOrDefault());

            // A Nip of "0123" with PIN length 6 becomes "000123"; a non-numeric Nip leaves Pin
            // null.
            if (int.TryParse(tenant.Nip, out var nip))
            {
                this.Pin = nip.ToString(pinFormatString);
            }

            this.TenantId = tenant.TenantId?.ToString(idFormatString);

            this.PhoneNumber = tenant.FirstPhoneNumber ?? string.Empty;

            // A missing schedule becomes a new default instance, so bindings never see null.
            this.Schedule = schedule ?? new();
        }

        public TenantTableItemViewModel(TenantFieldModel tenant, short? idLength, short? pinLength, ScheduleFieldModel schedule, EventHandler<CLabelImageButton> deleteButtonCreated) : this(tenant, idLength, pinLength, schedule)
        {
            // The handler is stored before the button is built so BuildTrashIcon can raise it.
            this.DeleteButtonCreated = deleteButtonCreated;
            this.DeleteButton = this.BuildTrashIcon(tenant.Id);
        }

        public EventHandler<CLabelImageButton> DeleteButtonCreated { get; set; }

        public TenantFieldModel Tenant { get; set; }

        public string Name { get; set; }

        public string TenantId { get; set; }

        public string Pin { get; set; }

        public string PhoneNumber { get; set; }

        public ScheduleFieldModel Schedule { get; set; }

        public Nevron.Nov.UI.NWidget DeleteButton { get; set; }

        /// <summary>
        /// The button has an empty label and is tagged with the record Id, not the padded TenantId
        /// text. It is passed to DeleteButtonCreated subscribers before it is returned.
        /// </summary>
        private CLabelImageButton BuildTrashIcon(int tenantId)
        {
            var button = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Delete, string.Empty);
            button.Tag = tenantId;
            this.DeleteButtonCreated?.Invoke(this, button);
            return button;
        }
    }
}
