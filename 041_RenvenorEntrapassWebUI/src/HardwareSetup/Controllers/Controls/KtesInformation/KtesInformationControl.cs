/*
 * Lays out the KTES controller header as a left-to-right row. The row holds a naming control for
 * the controller's primary and secondary names and, beside it, a titled block with the controller
 * type and firmware version. The constructor builds the widgets before binding them, because every
 * binding targets a widget that InitializeComponents creates. GetWidget returns the outer row for
 * the host screen to place.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesInformation
{
    /// <summary>
    /// The KTES screen's top block: the unit's names and its controller information. The view
    /// builds it after KtesModel has loaded, so the bindings are set in the constructor.
    /// </summary>
    public class KtesInformationControl : ControlBase
    {
        private readonly KtesControllerViewModel viewModel;
        private NStackPanel mainLayoutPanel;
        private NStackPanel controllerNamePanel;
        private NStackPanel controllerInformationPanel;
        private NStackPanel controllerInformationContentPanel;
        private CH4Label controllerInformationTitleLabel;
        private NamingControl namingControl;
        private NLabel controllerTypeValueLabel;
        private NLabel firmwareValueLabel;

        public KtesInformationControl(KtesControllerViewModel viewModel)
        {
            // InitializeComponents must run before SetBindings; otherwise the bindings would
            // target null widgets.
            this.viewModel = viewModel;
            InitializeComponents();
            SetBindings();
        }

        public override NWidget GetWidget() => mainLayoutPanel;

        /// <summary>
        /// The names are two-way on KtesModel, which is what the view saves and the validator
        /// checks (the name from the view model, by the path KtesModel.PrimaryName that the
        /// validator reports); the firmware version is shown only.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(this.viewModel, m => m.KtesModel.PrimaryName)
                .On(this.namingControl.PrimaryLanguage, t => t.Text)
                .TwoWay()
                .ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(this.namingControl.PrimaryLanguageLabel);

            // Unlike the primary name, the secondary name has no error label or association, so no
            // validation message is shown for it. It binds to the KtesModel object the view model
            // holds at construction.
            this.Binding(this.viewModel.KtesModel, m => m.SecondaryName)
                .On(this.namingControl.SecondaryLanguage, t => t.Text)
                .TwoWay();

            // Firmware is shown one way only; the user cannot edit it.
            this.Binding(this.viewModel.KtesModel, m => m.FirmwareVersion)
                .On(this.firmwareValueLabel, t => t.Text)
                .OneWay();
        }

        private void InitializeComponents()
        {
            // The "Dark" and "HardwareCrudDeviceTopContainer" user classes let the theme style
            // this row; there are 30 units between the name block and the information block.
            this.mainLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "Dark",
                HorizontalSpacing = 30
            };
            this.mainLayoutPanel.AddUserClass("HardwareCrudDeviceTopContainer");

            this.controllerNamePanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 22 };
            this.namingControl = this.CreateControl(() => new NamingControl(ComponentType.Controller, ENHVDirection.LeftToRight, SR.ControllerName, true));
            this.controllerNamePanel.Add(this.namingControl);

            this.controllerInformationTitleLabel = new CH4Label(SR.ControllerInformation);
            this.controllerInformationTitleLabel.AddUserClass("Separator");

            // The controller type is read once here rather than bound, so later changes to KtType
            // are not shown. A null KtType gives a label with no text.
            this.controllerTypeValueLabel = new NLabel(this.viewModel.ControllerFieldModel.KtType?.GetTranslatedName())
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                TextWrapMode = ENTextWrapMode.None
            };
            this.firmwareValueLabel = new NLabel
            {
                TextFill = new NColorFill(ThemeColors.LightGrey),
                TextWrapMode = ENTextWrapMode.None
            };

            // The left, top and right margins are 15 and the bottom margin is 0, which keeps the
            // pairs close to whatever follows the block.
            this.controllerInformationContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(15, 15, 15, 0),
                HorizontalSpacing = 30
            };
            // BalanceSizes lines up the caption and value widths in each pair. Only the firmware
            // pair below has the "InformationPairBox" user class.
            this.controllerInformationContentPanel.Add(new NPairBox(new NLabel(SR.ControllerType), this.controllerTypeValueLabel)
            {
                BoxesRelation = ENPairBoxRelation.BalanceSizes
            });
            this.controllerInformationContentPanel.Add(new NPairBox(new NLabel(SR.Firmware), this.firmwareValueLabel)
            {
                BoxesRelation = ENPairBoxRelation.BalanceSizes,
                UserClass = "InformationPairBox"
            });

            this.controllerInformationPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom };
            this.controllerInformationPanel.Add(this.controllerInformationTitleLabel);
            this.controllerInformationPanel.Add(this.controllerInformationContentPanel);

            this.mainLayoutPanel.Add(this.controllerNamePanel);
            this.mainLayoutPanel.Add(this.controllerInformationPanel);
        }
    }
}
