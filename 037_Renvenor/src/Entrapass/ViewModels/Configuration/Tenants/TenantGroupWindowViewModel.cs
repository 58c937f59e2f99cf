/*
 * Edits one tenant group in a child window. The constructor keeps only the group's id, in a bare
 * DTO. On first load, outside add mode, the whole group is fetched and replaces it. Save sends an
 * update in edit mode and an add otherwise, and passes the request with the group's id to
 * SaveAndClose.
 */
using System;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Tenants
{
    /// <summary>
    /// The tenant group window (add, edit, clone): the group's names, code and PIN lengths and
    /// default schedule; an edited or cloned group is loaded from the server (a clone is stored as a
    /// new group). Save closes with OK and the group's id.
    /// </summary>
    public class TenantGroupWindowViewModel : ChildWindowViewModelBase
    {
        public TenantGroupWindowViewModel(string tenantGroupId, ChildWindowMode windowMode)
        {
            WindowMode = windowMode;
            // Until the load finishes, TenantGroup holds only the id. In add mode it stays this
            // bare DTO, and the window's fields fill it in.
            TenantGroup = new TenantGroupDTO { ID = tenantGroupId };
        }

        public TenantGroupDTO TenantGroup
        {
            get { return GetValue(() => TenantGroup); }
            private set { SetValue(() => TenantGroup, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            private set { SetValue(() => WindowMode, value); }
        }

        public KTESWiegandListDTO KTESWiegandList
        {
            get { return GetValue(() => KTESWiegandList); }
            set { SetValue(() => KTESWiegandList, value); }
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

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            if (firstLoad && WindowMode != ChildWindowMode.Add)
            {
                IsBusy = true;
                // The group is fetched by TenantGroup.ID, so the constructor must get the source
                // id in edit and clone modes.
                ServiceProvider.Instance.Resolve<ITenantService>().GetTenantGroup(RenvenorContext.Operator.SdKey, TenantGroup.ID, "1")
                    .Subscribe(response =>
                    {
                        BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadTenantGroup")(response);
                        var group = response as TenantGroupDTO;
                        if (group != null)
                        {
                            // A clone gets the id "0" before it is shown. Save adds in every mode
                            // except Edit, so it stores the clone as a new group instead of
                            // overwriting the source.
                            if (WindowMode == ChildWindowMode.Clone)
                            {
                                group.ID = "0";
                            }

                            // The window is released from busy only when a group arrives.
                            IsBusy = false;
                            TenantGroup = group;
                        }
                    });
            }
        }

        public void Save()
        {
            var service = ServiceProvider.Instance.Resolve<ITenantService>();
            var sdKey = RenvenorContext.Operator.SdKey;
            // Example: Clone mode takes the add branch with the id "0", while Edit mode updates
            // the group under its loaded id.
            var request = WindowMode == ChildWindowMode.Edit ? service.UpdateTenantGroup(sdKey, TenantGroup) : service.AddTenantGroup(sdKey, TenantGroup);
            // In add mode the id passed here is the one the constructor got.
            SaveAndClose(request, TenantGroup.ID, "SaveTenantGroup");
        }
    }
}
