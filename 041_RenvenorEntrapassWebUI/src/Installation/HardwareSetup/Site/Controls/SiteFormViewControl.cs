/*
 * Builds the site edit form out of three panels and keeps its inputs in step with a
 * SiteFormViewModel made from the given SiteModel and context. The constructor creates every
 * widget, but bindings are set only later in Created, so they always attach to controls that
 * already exist. The primary name, secondary name and comment flow both ways between the controls
 * and SiteModel. The naming control is enabled only in the hardware setup context. SaveClick
 * passes the model to the view model's save and shows a modal when the component no longer exists.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls
{
    public class SiteFormViewControl : ControlBase
    {
        private NStackPanel mainPanel;
        private CH4Label siteInformationHeaderLabel;
        private NStackPanel topPanel;
        private NStackPanel installationNamePanel;
        private NTableFlowPanel configurationSiteInfoHeaderPanel;
        private NStackPanel centerPanel;
        private NStackPanel bottomPanel;
        private NamingControl namingControl;
        private SiteInformationControl siteInformationControl;
        private CH1Label siteCommentHeaderLabel;
        private CH4Label addCommentHeaderLabel;
        private CH4Label siteCommentLabel;
        private CTextBox siteCommentTextBox;

        public SiteFormViewControl(SiteModel model, SiteInfoContext context)
        {
            SiteFormViewModel = new SiteFormViewModel(model, context);
            InitializeComponents();
        }

        public SiteFormViewModel SiteFormViewModel { get; set; }

        private async Task SaveAdditionalInformations()
        {
            await SiteFormViewModel.SaveAdditionalInformations(CancellationToken);
        }

        public async Task SaveClick()
        {
            try
            {
                // Waiting on both tasks makes a save take at least 500 ms even when the service
                // answers sooner, and the delay shares the cancellation token. Awaiting WhenAll
                // rethrows a save failure, so a ComponentDoesNotExistException reaches the catch
                // below while other exceptions propagate to the caller.
                await Task.WhenAll(SiteFormViewModel.SaveAsync(CancellationToken), Task.Delay(500, CancellationToken));
            }
            catch (ComponentDoesNotExistException)
            {
                ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
            }
        }

        /// <summary>
        /// Every binding here refers to controls made in InitializeComponents, so this has to run
        /// after the constructor; Created calls it.
        /// </summary>
        private void SetBindings()
        {
            // Sitename Bindings
            Binding(SiteFormViewModel.SiteModel, m => m.PrimaryName)
                .On(namingControl.PrimaryLanguage, t => t.Text)
                .TwoWay()
                .ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(namingControl.PrimaryLanguageLabel);
            // OneWay copies the context flag into Enabled, so the name fields are editable only
            // when the context is HardwareSetup, and nothing flows back.
            Binding(SiteFormViewModel, m => m.IsHardwareSetupContext).On(namingControl, t => t.Enabled).OneWay();

            Binding(SiteFormViewModel.SiteModel, m => m.SecondaryName)
                .On(namingControl.SecondaryLanguage, t => t.Text).TwoWay();

            // Comment Bindings
            SiteFormViewModel.SiteModel.Comment =
                BindingOperations.Truncate(SiteFormViewModel.SiteModel.Comment, 10000);
            // Before this binding the stored comment is passed through BindingOperations.Truncate
            // with 10000, the same limit as the text box MaxLength, so the box never starts with
            // more text than it accepts.
            Binding(SiteFormViewModel.SiteModel, m => m.Comment)
                .On(siteCommentTextBox, t => t.Text)
                .TwoWay();
            Binding(SiteFormViewModel, m => m.IsHardwareSetupContext).On(namingControl, t => t.Enabled).OneWay();
        }

        /// <summary>
        /// base.Created runs first, and only then are the bindings attached.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            SetBindings();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// The three panels are added to mainPanel in the order top, center, bottom. Because
        /// mainPanel runs left to right, they sit side by side.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                Padding = new NMargins(0, 0, 0, 100)
            };
            topPanel = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Fill};

            centerPanel = new NStackPanel
            {
                UserClass = "CenterFormPanel"
            };
            bottomPanel = new NStackPanel
            {
                UserClass = "BottomFormPanel",
            };

            InitializeHardwareSetupHeader();


            siteCommentHeaderLabel = new CH1Label(SR.SiteInformation)
            {
                UserClass = "Separator",
                Padding = new NMargins(0, 30, 0, 10)
            };

            // SiteInformationControl gets the same view model as this form, so it works on the
            // same SiteModel.
            siteInformationControl = CreateControl(() => new SiteInformationControl(SiteFormViewModel));
            siteInformationControl.GetWidget().UserClass = "InformationControl";

            centerPanel.AddChild(siteCommentHeaderLabel);
            centerPanel.AddChild(siteInformationControl);
            siteCommentTextBox = new CCommentTextBox();
            siteCommentTextBox.UserClass = "Comment";
            siteCommentTextBox.MaxLength = 10000;
            siteCommentLabel = new CH4Label(SR.AddComment);
            addCommentHeaderLabel = new CH4Label(SR.AddComment);

            // Both labels show SR.AddComment. The configuration context gets siteCommentLabel and
            // every other context gets addCommentHeaderLabel, so exactly one of them is placed
            // above the box.
            if (SiteFormViewModel.IsConfigurationContext)
            {
                bottomPanel.AddChild(siteCommentLabel);
            }
            else
            {
                bottomPanel.AddChild(addCommentHeaderLabel);
            }

            bottomPanel.Add(siteCommentTextBox);

            mainPanel.Add(topPanel);
            mainPanel.Add(centerPanel);
            mainPanel.Add(bottomPanel);
        }

        /// <summary>
        /// Adds to topPanel, so InitializeComponents must create topPanel before calling this.
        /// </summary>
        private void InitializeHardwareSetupHeader()
        {
            installationNamePanel = new NStackPanel
            {
                UserClass = "HardwareSetupTopFormPanel",
            };
            installationNamePanel.AddUserClass("Dark", false);

            namingControl = CreateControl(() =>
                new NamingControl(ComponentType.Site, ENHVDirection.TopToBottom,
                    SR.SiteName, true, MaxLengthType.Auto));

            namingControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Left;
            installationNamePanel.Add(namingControl);

            topPanel.Add(installationNamePanel);
        }
    }
}
