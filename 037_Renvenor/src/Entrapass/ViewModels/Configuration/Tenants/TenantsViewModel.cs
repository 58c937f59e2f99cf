/*
 * Presents the tenant groups and the tenants of the selected group, and runs add, edit, clone and
 * delete for both. Construction starts LoadTenantGroups and three independent lookups: schedules,
 * KTES Wiegand formats, and the names of the group descriptions. Their answers fill properties in
 * whatever order they arrive. Assigning SelectedTenantGroup triggers LoadTenants, so each time
 * LoadTenantGroups picks a group it also refreshes the tenant list. Each window command opens its
 * window through a command object applied to this view model, and its callback reloads groups or
 * tenants only when the window returns OK. Deletes ask for confirmation first and reload after the
 * server answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Commands.Tenants;

namespace Renvenor.Entrapass.ViewModels.Configuration.Tenants
{
    /// <summary>
    /// The tenant screen of the configuration menu: the tenant groups, the tenants of the selected
    /// group, and adding, editing, cloning and deleting them through the tenant and tenant group
    /// windows.
    /// </summary>
    public class TenantsViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved from the service provider on every access; nothing is kept in this class.
        /// </summary>
        private static ITenantService TenantService
        {
            get { return ServiceProvider.Instance.Resolve<ITenantService>(); }
        }

        private static IGenericService GenericService
        {
            get { return ServiceProvider.Instance.Resolve<IGenericService>(); }
        }

        public IEnumerable<TenantGroupInfo> TenantGroups
        {
            get { return GetValue(() => TenantGroups); }
            set { SetValue(() => TenantGroups, value); }
        }

        /// <summary>
        /// Selecting a group lists its tenants.
        /// </summary>
        public TenantGroupInfo SelectedTenantGroup
        {
            get { return GetValue(() => SelectedTenantGroup); }
            set
            {
                // The value is stored before loading because LoadTenants reads
                // SelectedTenantGroup. A null selection reloads nothing and leaves the previous
                // Tenants list in place.
                SetValue(() => SelectedTenantGroup, value);
                if (value != null)
                {
                    LoadTenants();
                }
            }
        }

        public IEnumerable<TenantViewModel> Tenants
        {
            get { return GetValue(() => Tenants); }
            set { SetValue(() => Tenants, value); }
        }

        public TenantViewModel SelectedTenant
        {
            get { return GetValue(() => SelectedTenant); }
            set { SetValue(() => SelectedTenant, value); }
        }

        /// <summary>
        /// The schedules a tenant may be given.
        /// </summary>
        public IEnumerable<LightComponentOfScheduleInfo> Schedules
        {
            get { return GetValue(() => Schedules); }
            set { SetValue(() => Schedules, value); }
        }

        public KTESWiegandListDTO KTESWiegandList
        {
            get { return GetValue(() => KTESWiegandList); }
            set { SetValue(() => KTESWiegandList, value); }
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

        public ICommand AddTenantGroupCommand
        {
            get
            {
                // Only AddNewTenantGroupCommand is given the context. Every group window ends in
                // HandleGroupWindowResult, which on OK reloads the groups and keeps the current
                // selection by Id.
                return CommandProvider.GetAsync<WindowResultArgs>("AddTenantGroupCommand",
                    builder => builder.Execute(() => new AddNewTenantGroupCommand(RenvenorContext).Apply(this)).Callback(HandleGroupWindowResult));
            }
        }

        public ICommand EditTenantGroupCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("EditTenantGroupCommand",
                    builder => builder.Execute(() => new EditTenantGroupModelCommand().Apply(this)).Callback(HandleGroupWindowResult));
            }
        }

        public ICommand CloneTenantGroupCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("CloneTenantGroupCommand",
                    builder => builder.Execute(() => new CloneTenantGroupModelCommand().Apply(this)).Callback(HandleGroupWindowResult));
            }
        }

        public ICommand DeleteTenantGroupCommand
        {
            get
            {
                // The confirmation window runs first. Only its OK makes Confirmed call the delete
                // lambda, which reads SelectedTenantGroup at that moment, and then
                // LoadTenantGroups. Because the deleted Id is gone, the reload falls back to the
                // first group.
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteTenantGroupCommand",
                    builder => builder.Execute(() => new DeleteTenantGroupConfirmationCommand().Apply(this))
                        .Callback(result => Confirmed(result, () => TenantService.DeleteTenantGroup(RenvenorContext.Operator.SdKey, SelectedTenantGroup.Id), LoadTenantGroups)));
            }
        }

        public ICommand AddTenantCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddTenantCommand",
                    builder => builder.Execute(() => new AddNewTenantCommand().Apply(this)).Callback(HandleTenantWindowResult));
            }
        }

        public ICommand EditTenantCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("EditTenantCommand",
                    builder => builder.Execute(() => new EditTenantCommand().Apply(this)).Callback(HandleTenantWindowResult));
            }
        }

        public ICommand DeleteTenantCommand
        {
            get
            {
                // Same confirmation flow for one tenant, keyed by SelectedTenant.PkData.
                // Afterwards only the tenants of the current group are reloaded.
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteTenantCommand",
                    builder => builder.Execute(() => new DeleteTenantConfirmationCommand().Apply(this))
                        .Callback(result => Confirmed(result, () => TenantService.DeleteTenants(RenvenorContext.Operator.SdKey, SelectedTenant.PkData), LoadTenants)));
            }
        }

        /// <summary>
        /// The screen loads, as it is made, the groups, the schedules, the KTES Wiegand formats and
        /// the names of the groups' descriptions.
        /// </summary>
        public TenantsViewModel()
        {
            // The three requests below are subscribed independently, so no property waits for
            // another and none waits for the groups.
            LoadTenantGroups();
            var sdKey = RenvenorContext.Operator.SdKey;
            GenericService.GetGenericComponentList(sdKey, ((int)ComponentType.SCHEDULE).ToString())
                .Subscribe(response =>
                {
                    // A response that is not a row array, or that has no Items, gives an empty
                    // schedule list rather than null.
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    Schedules = rows == null || rows.Items == null ? new List<LightComponentOfScheduleInfo>() : rows.Items.Select(row => new LightComponentOfScheduleInfo(row)).ToList();
                });
            // The as cast leaves KTESWiegandList null when the response is of another type.
            TenantService.GetListOfKtesWiegands(sdKey).Subscribe(response => KTESWiegandList = response as KTESWiegandListDTO);
            ServiceProvider.Instance.Resolve<IObjectDescriptionsService>().GetObjectDescriptionsById(sdKey, ((int)ComponentType.TENANTGROUP).ToString())
                .Subscribe(response =>
                {
                    var descriptions = response as ObjectDescriptionsDTO;
                    // Any other response leaves both description names unchanged.
                    if (descriptions != null)
                    {
                        DescriptionPrimaryName = descriptions.PrimaryName;
                        DescriptionSecondaryName = descriptions.SecondaryName;
                    }
                });
        }

        /// <summary>
        /// The groups are the generic list of tenant groups, each loaded from the server (without its
        /// tenant list); the previous selection is kept, or the first group selected.
        /// </summary>
        public void LoadTenantGroups()
        {
            // IsBusy is cleared in the subscription, once every group has been read.
            IsBusy = true;
            var sdKey = RenvenorContext.Operator.SdKey;
            // The Id is captured before reloading. With groups A (Id 3) and B (Id 7) and B
            // selected, B is selected again after the reload; if Id 7 is gone, the first group by
            // description is chosen.
            var previousId = SelectedTenantGroup == null ? null : SelectedTenantGroup.Id;
            GenericService.GetGenericComponentList(sdKey, ((int)ComponentType.TENANTGROUP).ToString())
                .SelectMany(response =>
                {
                    // The list response goes to the standard error notifier before its rows are
                    // read.
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadTenantGroups")(response);
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    // Each row's PKDATA drives one GetTenantGroup request, and the requests are
                    // merged. Answers that are not TenantGroupDTO are dropped, and ToList emits a
                    // single list only after all requests complete, so the subscription runs once
                    // per reload. A response without rows yields an empty list.
                    return (rows == null || rows.Items == null ? new SmartLinkDataRow[0] : rows.Items).ToObservable()
                        .SelectMany(row => TenantService.GetTenantGroup(sdKey, row.GetItemValue("PKDATA"), "1"))
                        .OfType<TenantGroupDTO>()
                        .ToList();
                })
                .Subscribe(groups =>
                {
                    IsBusy = false;
                    // Merged answers arrive in any order, so the groups are sorted by Description
                    // here.
                    TenantGroups = groups.Select(g => new TenantGroupInfo(g)).OrderBy(g => g.Description).ToList();
                    // Assigning the selection runs LoadTenants through the setter. With no groups
                    // the selection is null, and the tenant list is not reloaded.
                    SelectedTenantGroup = TenantGroups.FirstOrDefault(g => g.Id == previousId) ?? TenantGroups.FirstOrDefault();
                });
        }

        /// <summary>
        /// The tenants are the generic list of tenants owned by the selected group.
        /// </summary>
        public void LoadTenants()
        {
            IsBusy = true;
            // The group is captured so that every TenantViewModel built from the response carries
            // the Id and Description of the group the request was made for, even if the selection
            // changes meanwhile.
            var group = SelectedTenantGroup;
            // These columns are read from each row, together with PKDATA and DESCRIPTION.
            GenericService.GetGenericComponentListOwner(RenvenorContext.Operator.SdKey, ((int)ComponentType.TENANT).ToString(), "TenantID,Nip,TenantName,TenantPosition,FirstPhoneNumber", "0", group.Id)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadTenants")(response);
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    IsBusy = false;
                    // Tenants are ordered by TenantPosition, the value GetValidTenantPosition
                    // scans for gaps.
                    Tenants = rows == null || rows.Items == null ? new List<TenantViewModel>() : rows.Items.Select(row =>
                        new TenantViewModel(group.Id, group.Description, row.GetItemValue("PKDATA"), row.GetItemValue("TenantID"), row.GetItemValue("Nip"),
                            row.GetItemValue("DESCRIPTION"), row.GetItemValue("TenantName"), row.GetItemValue("TenantPosition").ToInt32NotNullable())
                        {
                            FirstPhoneNumber = row.GetItemValue("FirstPhoneNumber")
                        }).OrderBy(t => t.TenantPosition).ToList();
                });
        }

        /// <summary>
        /// The first position of the group that no tenant holds.
        /// </summary>
        public string GetValidTenantPosition()
        {
            // A null Tenants list counts as no positions taken, which gives "1".
            var taken = new HashSet<int>((Tenants ?? Enumerable.Empty<TenantViewModel>()).Select(t => t.TenantPosition));
            var position = 1;
            // The scan stops at the first gap. With positions 1, 2 and 4 taken it returns "3";
            // with 1, 2 and 3 taken it returns "4".
            while (taken.Contains(position))
            {
                position++;
            }

            return position.ToString();
        }

        /// <summary>
        /// Any result other than OK leaves the groups as they are. On OK, LoadTenantGroups
        /// reselects the group that was selected.
        /// </summary>
        private void HandleGroupWindowResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                LoadTenantGroups();
            }
        }

        /// <summary>
        /// On OK only the tenant list of the current group is read again.
        /// </summary>
        private void HandleTenantWindowResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                LoadTenants();
            }
        }

        /// <summary>
        /// The delete is passed as a function, so no request is made unless the confirmation window
        /// returned OK.
        /// </summary>
        private void Confirmed(WindowResultArgs result, Func<IObservable<IRestResponse>> delete, Action reload)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                delete().Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "Delete")(response);
                    // The reload follows each response the delete emits, after the notifier has
                    // handled that response.
                    reload();
                });
            }
        }
    }
}
