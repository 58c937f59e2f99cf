/*
 * Hosts the add or edit form for one site in a scrollable tab. Construction builds the empty panel
 * and the OK/Cancel buttons and sets the right needed to save. Created then loads the site, builds
 * the form control and wires the bindings, so the form exists only after loading. OK runs the
 * validated save and closes the tab on success, while Cancel closes it with an Ignore result.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Views
{
    public class SiteView : TabViewBase
    {
        private readonly SiteViewModel viewModel;
        private COkCancel okCancelButton;
        private CStackPanel mainPanel;
        private SiteFormViewControl siteFormViewControl;

        /// <summary>
        /// The rights value is assigned before any control exists, so SaveEnabled is already
        /// computed when SetBindings binds it to the OK button.
        /// </summary>
        private SiteView(string analyticViewName, SiteViewModel viewModel, AccessExtendedRights rights) : base(analyticViewName)
        {
            IsScrollable = true;
            this.viewModel = viewModel;
            this.viewModel.RightsNeededToSave = rights;
            InitializeComponents();
            InitializeVariable();
            SetActionButtons(okCancelButton);
        }

        /// <summary>
        /// Edit mode enables saving only when the operator's site right has the Write flag.
        /// </summary>
        public SiteView(SiteGatewayFieldModel viewModel) : this(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Site, ViewOperation.Edit), new SiteViewModel(viewModel), AccessExtendedRights.Write)
        {
            Title = SR.EditSite;
            InitializeVariable();
        }

        /// <summary>
        /// Add mode starts from a new field model whose Id is 0, so loading gives a blank site and
        /// saving adds it; saving needs the Add flag.
        /// </summary>
        public SiteView() : this(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Site, ViewOperation.Add), new SiteViewModel(new SiteGatewayFieldModel()), AccessExtendedRights.Add)
        {
            Title = SR.AddSite;
            InitializeVariable();
        }

        private void InitializeVariable()
        {
            Help = GetHelpFilePath.EditClusterWindow;
        }

        /// <summary>
        /// Loading must finish before InitializeControls and SetBindings, because both read
        /// viewModel.SiteModel, which SetAsync replaces. Change tracking starts only on the loaded
        /// model.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                IsBusy = true;

                await this.viewModel.SetAsync(this.viewModel.SiteGatewayFieldModel.Id, CancellationToken);
                InitializeControls();
                SetBindings();

                StartTrackingChanges(this.viewModel.SiteModel);
                IsBusy = false;
            }
            catch (System.OperationCanceledException) { }
        }

        private void SetBindings()
        {
            this.Binding(this.viewModel, m => m.SaveEnabled)
                .On(okCancelButton.OkButton, w => w.Enabled)
                .OneWay();

            // The save command is tied to the loaded SiteModel and carries a SiteValidator, so the
            // mandatory PrimaryName rule is attached to the OK click.
            this.Command(this.viewModel.SiteModel, new System.Func<Renvenor.Entrapass.SmartService.Client.Business.Models.Sites.SiteModel,
                    System.Action>
                (m => async () => await SaveClick()))
                .ClickOn(okCancelButton.OkButton, true)
                .Validate(new SiteValidator());

            this.Command(() =>
            {
                Navigation.PopView(ENWindowResult.Ignore);
            })
             .ClickOn(okCancelButton.CancelButton, false);
        }
        /// <summary>
        /// The tab closes with OK only when the service reports success. A false result leaves it
        /// open with tracked changes kept. IsBusy is reset in every case, including cancellation.
        /// </summary>
        private async Task SaveClick()
        {
            IsBusy = true;

            try
            {
                if (await this.viewModel.SaveAsync(CancellationToken))
                {
                    ClearTrackingChanges();

                    Navigation.PopView(ENWindowResult.OK);
                }
            }
            catch (System.OperationCanceledException) { }
            finally { IsBusy = false; }
        }
        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return okCancelButton;
        }

        private void InitializeComponents()
        {
            mainPanel = new CStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                MinWidth = 800d
            };

            okCancelButton = new COkCancel(SR.Save)
            {
                Padding = new NMargins(0, 10, 25, 10)
            };
        }

        private void InitializeControls()
        {
            // Created only after loading, so the form receives the loaded SiteModel rather than a
            // placeholder.
            siteFormViewControl = CreateControl(() => new SiteFormViewControl(viewModel.SiteModel, SiteInfoContext.HardwareSetup));
            mainPanel.Add(siteFormViewControl);
        }
    }
}
