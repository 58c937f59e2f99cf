/*
 * Open creates the view through ViewManager and wraps it in a modal OK/Cancel window 397 wide. A
 * Closing handler validates when the window closes with OK and cancels the close if validation
 * fails. After Show, the tenant is saved only if the result is still OK. The constructor loads the
 * tenant before building the text boxes, and Validate copies the box texts back into that tenant.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tenant
{
    /// <summary>
    /// The quick add / quick edit window of a tenant of a tenant group: its code, name, phone and PIN,
    /// checked against the group's lengths, saved when the window closes with OK.
    /// </summary>
    public class TenantWindowView : WindowViewBase
    {
        private readonly TenantViewModel viewModel;
        private readonly TenantGroupModel tenantGroup;
        private NStackPanel mainPanel;
        private CTextBox codeTextBox;
        private CTextBox nameTextBox;
        private CTextBox phoneTextBox;
        private CTextBox pinTextBox;
        private CErrorMessageLabel errorLabel;

        protected TenantWindowView(TenantGroupModel tenantGroup, int? tenantId) : base(SR.Tenants)
        {
            this.tenantGroup = tenantGroup;
            viewModel = new TenantViewModel { Schedules = new List<NComboBoxItem>() };
            // Runs SetAsync on the thread pool and blocks until it finishes, so the tenant is
            // loaded before InitializeComponents reads its fields. For an add, tenantId is null.
            Task.Run(() => viewModel.SetAsync(tenantId)).GetAwaiter().GetResult();
            // Links the tenant to the group; a null group gives a null group id.
            viewModel.Tenant.TenantGroupId = tenantGroup?.Id;
            InitializeComponents();
        }

        public static TenantWindowView OpenAddControlWindow(TenantGroupModel tenantGroup) => Open(tenantGroup, null);

        public static TenantWindowView OpenEditControlWindow(TenantGroupModel tenantGroup, int tenantId) => Open(tenantGroup, tenantId);

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        private static TenantWindowView Open(TenantGroupModel tenantGroup, int? tenantId)
        {
            var window = ViewManager.Create(() => new TenantWindowView(tenantGroup, tenantId));
            var vm = new NativeWindowViewModel(window) { Modal = true, OkCancel = true, Width = 397 };
            vm.Closing += (sender, e) =>
            {
                // Only an OK close is validated; Cancel closes without checks.
                if (vm.WindowResult == ENWindowResult.OK && !window.Validate())
                {
                    e.Cancel = true;
                    // Resetting the result to None, together with e.Cancel, keeps the window open
                    // and stops the save below from running.
                    vm.WindowResult = ENWindowResult.None;
                }
            };
            ApplicationContext.Current.WindowManager.Show(vm);
            if (vm.WindowResult == ENWindowResult.OK)
            {
                // Blocks until the save finishes. The tenant's fields were already filled from the
                // text boxes by Validate in the Closing handler.
                Task.Run(() => window.viewModel.SaveAsync()).GetAwaiter().GetResult();
            }

            return window;
        }

        private bool Validate()
        {
            var tenant = viewModel.Tenant;
            tenant.TenantCode = codeTextBox.Text;
            tenant.TenantName = nameTextBox.Text;
            tenant.FirstPhoneNumber = phoneTextBox.Text;
            tenant.Nip = pinTextBox.Text;
            var result = new TenantValidator(tenantGroup).Validate(tenant);
            // Shows only the first failure, and clears the label when every rule passes.
            errorLabel.Text = result.IsValid ? string.Empty : result.Errors[0].ErrorMessage;
            return result.IsValid;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { Padding = new NMargins(50, 10), VerticalSpacing = 10 };
            var tenant = viewModel.Tenant;
            mainPanel.Add(new NLabel(SR.ID));
            mainPanel.Add(codeTextBox = new CTextBox { Text = tenant.TenantCode });
            mainPanel.Add(new NLabel(SR.Name));
            mainPanel.Add(nameTextBox = new CTextBox { Text = tenant.TenantName });
            mainPanel.Add(new NLabel(SR.PhoneNumber));
            mainPanel.Add(phoneTextBox = new CTextBox { Text = tenant.FirstPhoneNumber });
            mainPanel.Add(new NLabel(SR.Pin));
            mainPanel.Add(pinTextBox = new CTextBox { Text = tenant.Nip });
            mainPanel.Add(errorLabel = new CErrorMessageLabel());
        }
    }
}
