/*
 * Builds the read-only Software Version section: a title, a two-column table pairing each product
 * name with its version, and a row showing the smart service address. All values are read from the
 * view model once, while the constructor builds the labels, so later changes on the server side do
 * not update the text. GetWidget returns the root panel.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsSoftwareVersionControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Read only while InitializeControl creates the labels; it is not consulted again
        /// afterward.
        /// </summary>
        private OptionsSoftwareVersionControlViewModel viewModel;

        private NStackPanel softwareVersionStackPanel;
        private NLabel softwareVersionTitleLabel;
        private CTableForm versionTableForm;
        private CH4Label webLabel;
        private CH4Label webVersionLabel;
        private CH4Label smartLinkLabel;
        private CH4Label smartlinkVersionLabel;
        private CH4Label smartServiceLabel;
        private CH4Label smartServiceVersionLabel;
        private CH4Label serverLabel;
        private CH4Label serverVersionLabel;
        private CH4Label smartServiceAddressLabel;
        private CH4Label smartServiceUrl;
        #endregion

        #region Constructor
        public OptionsSoftwareVersionControl()
        {
            this.viewModel = new OptionsSoftwareVersionControlViewModel();
            this.InitializeControl();
        }

        public override NWidget GetWidget()
        {
            return softwareVersionStackPanel;
        }

        private void InitializeControl() 
        {
            // The root has top and left padding of 30 and adds a version-specific class on top of
            // the shared options container class.
            this.softwareVersionStackPanel = new NStackPanel() { UserClass = "OptionsMainContainer", Padding = new NMargins(30, 30, 0, 0) };
                this.softwareVersionStackPanel.AddUserClass("OptionsMainContainerSoftwareVersion");

            this.softwareVersionTitleLabel = new CH1Label(SR.SoftwareVersion);
            this.webLabel = new CH4Label(SR.EntraPassWebTitle);
            // Each version value gets the dark grey class and right placement, so values align on
            // the right side of the table.
            this.webVersionLabel = new CH4Label(this.viewModel.EntraPassWebVersion) { UserClass = "OptionsDarkgreyText" } ;
            this.webVersionLabel.HorizontalPlacement = ENHorizontalPlacement.Right;
            this.smartLinkLabel = new CH4Label(SR.EntraPassSmartlink);
            this.smartlinkVersionLabel = new CH4Label(this.viewModel.SmartlinkVersion) { UserClass = "OptionsDarkgreyText" };
            this.smartlinkVersionLabel.HorizontalPlacement = ENHorizontalPlacement.Right;
            this.smartServiceLabel = new CH4Label(SR.EntraPassSmartService);
            this.smartServiceVersionLabel = new CH4Label(this.viewModel.SmartServiceVersion) { UserClass = "OptionsDarkgreyText" };
            this.smartServiceVersionLabel.HorizontalPlacement = ENHorizontalPlacement.Right;
            this.serverLabel = new CH4Label(SR.EntraPassServer);
            this.serverVersionLabel = new CH4Label(this.viewModel.ServerVersion) { UserClass = "OptionsDarkgreyText" };
            this.serverVersionLabel.HorizontalPlacement = ENHorizontalPlacement.Right;
            this.smartServiceAddressLabel = new CH4Label(SR.SmartServiceAddress);
            // The address label takes the grey class but no right placement, because it sits in a
            // plain stack panel rather than in the table.
            this.smartServiceUrl = new CH4Label(this.viewModel.SmartServiceAddressUrl) { UserClass = "OptionsDarkgreyText" };

            // Each Add puts one name and its value on a row, in the order web, smartlink, smart
            // service, server.
            this.versionTableForm = new CTableForm();
            this.versionTableForm.Add(this.webLabel, this.webVersionLabel);
            this.versionTableForm.Add(this.smartLinkLabel, this.smartlinkVersionLabel);
            this.versionTableForm.Add(this.smartServiceLabel, this.smartServiceVersionLabel);
            this.versionTableForm.Add(this.serverLabel, this.serverVersionLabel);

            // The address is kept outside the table in its own panel, since its text is a
            // connection name plus a URI rather than a version.
            var smartServiceAddressSection = new NStackPanel() { UserClass = "ScheduleAndSaveContent" };
            smartServiceAddressSection.Add(smartServiceAddressLabel);
            smartServiceAddressSection.Add(smartServiceUrl);

            // Groups the table and the address section under one panel with a no-margins class, so
            // the root holds only the title and this group.
            var versionStackPanel = new NStackPanel();
            versionStackPanel.AddUserClass("OptionsNoMargins");
            versionStackPanel.Add(this.versionTableForm);
            versionStackPanel.Add(smartServiceAddressSection);

            this.softwareVersionStackPanel.Add(this.softwareVersionTitleLabel);
            this.softwareVersionStackPanel.Add(versionStackPanel);
        }
        #endregion
    }
}
