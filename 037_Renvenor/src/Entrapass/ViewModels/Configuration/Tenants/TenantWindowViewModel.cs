/*
 * Edits one tenant in a child window. The constructor seeds a TenantDTO with the id, group,
 * position and default schedule, and keeps the code and PIN lengths and the schedule list for the
 * fields. On first load in edit mode the stored tenant is fetched and replaces the seeded one.
 * Save updates in edit mode and adds otherwise. After an add, the id the server returns is written
 * onto the tenant before the add response command runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Commands.Tenants;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Tenants
{
    /// <summary>
    /// The tenant window (add, edit): a new tenant starts in its group at the given position with
    /// the group's default schedule; an edited one is loaded from the server. Save stores it and
    /// closes with OK and the tenant's id.
    /// </summary>
    public class TenantWindowViewModel : ChildWindowViewModelBase
    {
        public TenantWindowViewModel(IEnumerable<LightComponentOfScheduleInfo> schedules, string tenantId, ChildWindowMode windowMode, string tenantGroupId,
            int defaultSchedule, int tenantCodeLength, int tenantPinLength, string tenantPosition)
        {
            Schedules = schedules;
            WindowMode = windowMode;
            TenantCodeLength = tenantCodeLength;
            TenantPinLength = tenantPinLength;
            // In add mode these seeded values are what the new tenant starts with. In edit mode
            // only the id matters, since the loaded tenant replaces the rest.
            Tenant = new TenantDTO { ID = tenantId, TenantGroupID = tenantGroupId, TenantPosition = tenantPosition, TenantScheduleID = defaultSchedule };
        }

        public IEnumerable<LightComponentOfScheduleInfo> Schedules
        {
            get { return GetValue(() => Schedules); }
            private set { SetValue(() => Schedules, value); }
        }

        public TenantDTO Tenant
        {
            get { return GetValue(() => Tenant); }
            private set { SetValue(() => Tenant, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            private set { SetValue(() => WindowMode, value); }
        }

        public int TenantCodeLength
        {
            get { return GetValue(() => TenantCodeLength); }
            private set { SetValue(() => TenantCodeLength, value); }
        }

        public int TenantPinLength
        {
            get { return GetValue(() => TenantPinLength); }
            private set { SetValue(() => TenantPinLength, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            // Only Edit mode loads; any other mode keeps the seeded DTO.
            if (firstLoad && WindowMode == ChildWindowMode.Edit)
            {
                IsBusy = true;
                // The call takes the one tenant id, and only a single TenantDTO response is used.
                ServiceProvider.Instance.Resolve<ITenantService>().GetTenants(RenvenorContext.Operator.SdKey, Tenant.ID)
                    .Subscribe(response =>
                    {
                        BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadTenant")(response);
                        var tenant = response as TenantDTO;
                        if (tenant != null)
                        {
                            IsBusy = false;
                            // The loaded tenant replaces the seeded one whole, including its
                            // group, position and schedule.
                            Tenant = tenant;
                        }
                    });
            }
        }

        public void Save()
        {
            // IsBusy is set before either request and cleared only on a successful response.
            IsBusy = true;
            var service = ServiceProvider.Instance.Resolve<ITenantService>();
            var sdKey = RenvenorContext.Operator.SdKey;
            if (WindowMode == ChildWindowMode.Edit)
            {
                service.UpdateTenants(sdKey, Tenant).Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "SaveTenant")(response);
                    // On an error the notifier has already reported it, and the edit response
                    // command does not run.
                    if (!(response is IErrorRestResponse))
                    {
                        IsBusy = false;
                        new HandleEditTenantResponseCommand(response).Apply(this);
                    }
                });
                // Returning here keeps the edit path from also sending an add.
                return;
            }

            service.AddTenants(sdKey, Tenant).Subscribe(response =>
            {
                BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "SaveTenant")(response);
                // An add counts as done only when the response is an integer value, the new
                // tenant's id. Example: a value of 57 sets Tenant.ID to "57" before the response
                // command runs, so the command sees the stored id.
                var added = response as ValueRestResponse<int>;
                if (added != null)
                {
                    IsBusy = false;
                    Tenant.ID = added.Value.ToString();
                    new HandleAddTenantResponseCommand(response).Apply(this);
                }
            });
        }
    }
}
