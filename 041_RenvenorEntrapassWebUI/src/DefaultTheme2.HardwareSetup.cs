/*
 * Builds the hardware-setup part of the default theme by registering style rules. Each rule pairs
 * a widget schema with one or more contexts built from user-class strings (and, for some,
 * first-child or last-child states), then sets layout properties on it. The rules apply only to
 * elements carrying a matching class string, so each string here must match the class assigned in
 * the views character for character, including spellings such as "HarwareSetup".
 * CreateHardwareSetupTheme runs the general rules first and then the CRUD top panel rules.
 * CreateHardwareConnectionViewTheme is a separate entry point and is not called from this class.
 */
namespace Renvenor.Entrapass.Web.UI
{
	using Nevron.Nov.Dom;
	using Nevron.Nov.Editors;
	using Nevron.Nov.Graphics;
	using Nevron.Nov.Layout;
	using Nevron.Nov.Primitives;
	using Nevron.Nov.Text;
	using Nevron.Nov.UI;
	using Renvenor.Entrapass.Web.UI.Controls;
	using Renvenor.Entrapass.Web.UI.Resources;

	/// <summary>
	/// Defines the Nevron Open Source default Adminstrator theme
	/// </summary>
	public partial class DefaultTheme2 : NWindows8Theme
	{
		/// <summary>
		/// Styles the hardware connection form: the left and right content stacks, the IP and
		/// domain-name inputs, the MAC, communication and port masked boxes, the controller-loop
		/// combo box and the DNS button. Several inputs get equal MinWidth and MaxWidth, which pins
		/// them to one width instead of letting them stretch.
		/// </summary>
		protected virtual void CreateHardwareConnectionViewTheme()
		{
			this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ConnectionRightContent"))
				.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			var hardwareIpContentConnectionMainContent = this.GetRule(CTextBox.CTextBoxSchema,
				CreateChildOfUserClassContext("ConnectionRightInnerContent"));
			hardwareIpContentConnectionMainContent.Set(NTextBox.MaxLengthProperty, 15);
			hardwareIpContentConnectionMainContent.Set(NBoxElement.MinWidthProperty, 122d);
			hardwareIpContentConnectionMainContent.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);

			this.GetRule(CErrorMessageLabel.CErrorMessageLabelSchema, CreateChildOfUserClassContext("ConnectionRightInnerContent"))
				.Set(NBoxElement.PaddingProperty, new NMargins(0, 5, 0, 0));

			this.GetRule(CSwitchButton.CSwitchButtonSchema, CreateChildOfUserClassContext("ConnectionRightInnerContent"))
				.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);

			var connectionDescriptionContentConnectionMainContent = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ConnectionLeftContent"));
			connectionDescriptionContentConnectionMainContent.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			connectionDescriptionContentConnectionMainContent.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			this.GetRule(CErrorMessageLabel.CErrorMessageLabelSchema, CreateChildOfUserClassContext("ConnectionLeftInnerContent"))
				.Set(NBoxElement.PaddingProperty, new NMargins(0, 5, 0, 0));


			// MinWidth and MaxWidth are both 95, so the MAC masked box is always exactly 95 wide
			// whatever its content.
			var connectionMacAddressMaskedTextbox = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema, CreateUserClassContext("ConnectionMacMaskedTextBox"));
			connectionMacAddressMaskedTextbox.Set(NBoxElement.MinWidthProperty, 95d);
			connectionMacAddressMaskedTextbox.Set(NBoxElement.MaxWidthProperty, 95d);
			connectionMacAddressMaskedTextbox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);

			// A horizontal spacing of 170 sets the fixed gap between the left and right columns of
			// the connection form.
			this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ConnectionMainContent"))
				.Set(NStackPanel.HorizontalSpacingProperty,170d);

			var connectionCommunicationMaskedTextbox = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema, CreateUserClassContext("ConnectionCommunicationMaskedTextBox"));
			connectionCommunicationMaskedTextbox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			// Any masked box with this class is marked required by the theme itself, not by the
			// view that creates it.
			connectionCommunicationMaskedTextbox.Set(CMaskedTextBox.RequiredProperty, true);


			// This rule is keyed to the base NMaskedTextBox schema, not CMaskedTextBox, so it also
			// matches plain masked boxes that carry this class. Equal min and max make the port
			// box exactly SystemXLargeSpacing wide.
			var connectionPortMaskedTextbox = this.GetRule(NMaskedTextBox.NMaskedTextBoxSchema, CreateUserClassContext("ConnectionPortMaskedTextBox"));
			connectionPortMaskedTextbox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			connectionPortMaskedTextbox.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);
			connectionPortMaskedTextbox.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);

			var connectionComboBoxContentConnectionLeftContent = this.GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("ConnectionControllerLoopComboBox"));
			connectionComboBoxContentConnectionLeftContent.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			connectionComboBoxContentConnectionLeftContent.Set(NBoxElement.MaxWidthProperty, 120d);
			connectionComboBoxContentConnectionLeftContent.Set(NBoxElement.MinWidthProperty, 120d);

			this.GetRule(CSwitchButton.CSwitchButtonSchema, CreateUserClassContext("ConnectionProtocolSwitch"))
				.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);


			// The IP address box is fixed at 120 wide, capped at 15 characters for IPv4 text, and
			// set disabled by the theme.
			var connectionIPAddressTextBox = this.GetRule(CTextBox.CTextBoxSchema, CreateUserClassContext("HardwareConnectionIpAddress"));
			connectionIPAddressTextBox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			connectionIPAddressTextBox.Set(NBoxElement.MinWidthProperty, 120D);
			connectionIPAddressTextBox.Set(NBoxElement.MaxWidthProperty, 120D);
			connectionIPAddressTextBox.Set(NTextBox.MaxLengthProperty, 15);
			connectionIPAddressTextBox.Set(NInputElement.EnabledProperty, false);


			// The domain-name box is fixed at 240 wide, also disabled by the theme, and shows the
			// localized SR.DomainName text as its empty-state hint.
			var connectionDomainNameAddressTextbox = this.GetRule(CTextBox.CTextBoxSchema, CreateUserClassContext("HardwareConnectionDomainNameTextBox"));
			connectionDomainNameAddressTextbox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			connectionDomainNameAddressTextbox.Set(NBoxElement.MinWidthProperty, 240D);
			connectionDomainNameAddressTextbox.Set(NBoxElement.MaxWidthProperty, 240D);
			connectionDomainNameAddressTextbox.Set(NInputElement.EnabledProperty, false);
			connectionDomainNameAddressTextbox.Set(NTextBox.HintProperty, SR.DomainName);


			var hardwareConnectionContent = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HardwareConnectionMainContainer"));
			hardwareConnectionContent.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			var hardwareConnectionDefaultIpAddressContent =
				this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HardwareConnectionDefaultIpAddressContent"));
			// Uses 5 between the rows of the default IP block, tighter than the SmallFontSize
			// spacing of the main container above.
			hardwareConnectionDefaultIpAddressContent.Set(NStackPanel.VerticalSpacingProperty, 5D);


			var hardwareConnectionIpAddressDomainNameGroupContent =
				this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HardwareConnectionIpAddressDomainNameGroup"));
			// The group stack itself spaces its rows by SmallFontSize. The two rules below
			// override this to 5 for stack panels that sit first or last inside the group.
			hardwareConnectionIpAddressDomainNameGroupContent.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			// spacing for first and last child of group container
			var hardwareConnectionIpAddressDomainFirstChildrenNameGroupContent =
				this.GetRule(NStackPanel.NStackPanelSchema, InParentContext, IsFirstChildState, CreateUserClassContext("HardwareConnectionIpAddressDomainNameGroup"));
			hardwareConnectionIpAddressDomainFirstChildrenNameGroupContent.Set(NStackPanel.VerticalSpacingProperty, 5D);

			var hardwareConnectionIpAddressDomainLastChildrenNameGroupContent =
				this.GetRule(NStackPanel.NStackPanelSchema, InParentContext, IsLastChildState, CreateUserClassContext("HardwareConnectionIpAddressDomainNameGroup"));
			hardwareConnectionIpAddressDomainLastChildrenNameGroupContent.Set(NStackPanel.VerticalSpacingProperty, 5D);



			// Uses horizontal spacing here because the domain-name row lays its parts side by
			// side. The pair box that is the first child gets an inner spacing of 5.
			var hardwareConnectionDomainNameContent =
				this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HardwareConnectionDomainNameContent"));
			hardwareConnectionDomainNameContent.Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);

			var hardwareConnectionDomainNameFirstChildContent =
				this.GetRule(NPairBox.NPairBoxSchema, InParentContext, IsFirstChildState, CreateUserClassContext("HardwareConnectionDomainNameContent"));
			hardwareConnectionDomainNameFirstChildContent.Set(NPairBox.SpacingProperty, 5D);

			// The DNS button is also set disabled by the theme. Vertical Fit stretches it to the
			// height of its row, so it matches the text box beside it.
			var hardwareConnectionDnsButton = this.GetRule(NButton.NButtonSchema, CreateUserClassContext("HardwareConnectionDnsButton"));
			hardwareConnectionDnsButton.Set(NInputElement.EnabledProperty, false);
			hardwareConnectionDnsButton.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
		}

		/// <summary>
		/// The order matters only where rules from the two calls target the same schema and
		/// context. In that case the later call's rule is registered second.
		/// </summary>
		protected virtual void CreateHardwareSetupTheme()
		{
			CreateGeneralHardwareSetup();

			CreateHardwareSetupDeviceCRUDTopPanelTheme();
		}

		protected virtual void CreateGeneralHardwareSetup()
		{
			// Builds the three contexts once and reuses them across the rules below. The container
			// context is built from the "HarwareSetupContainer" string exactly as spelled.
			var hardwareSetupContainer = CreateDescendantOfUserClassContext("HarwareSetupContainer");
			var hardwareSetupSidePadding = CreateUserClassContext("HardwareSetupSidePadding");
			var commentSectionContext = CreateUserClassContext("HardwareCommentSection");

			// Passes both contexts to one rule, so the side padding applies only to widgets that
			// match the side-padding class and the container context together.
			var widgetHardwareSetupBodySidePadding = this.GetRule(NWidget.NWidgetSchema, hardwareSetupSidePadding, hardwareSetupContainer);
			this.Padding(widgetHardwareSetupBodySidePadding, new NMargins(SystemMediumSpacing, 0));

			// Only stack panels in the dark state inside the container get the large spacing and
			// padding. Other states keep the base theme's values.
			var stackPanelHardwareSetupBodyStartingContainer = this.GetRule(NStackPanel.NStackPanelSchema, DarkState, hardwareSetupContainer);
			stackPanelHardwareSetupBodyStartingContainer.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
			stackPanelHardwareSetupBodyStartingContainer.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing));

			var maskedTextboxHardwareSetupBody = this.GetRule(NMaskedTextBox.NMaskedTextBoxSchema, hardwareSetupContainer);
			maskedTextboxHardwareSetupBody.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);

			// Anchors the comment section to the bottom-right corner, with SmallFontSize padding
			// on its top edge only.
			var stackPanelHarwareSetupComment = this.GetRule(NStackPanel.NStackPanelSchema, commentSectionContext);
			stackPanelHarwareSetupComment.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			stackPanelHarwareSetupComment.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
			stackPanelHarwareSetupComment.Set(NBoxElement.PaddingProperty, new NMargins(0, SmallFontSize, 0, 0));

			// Builds a fresh context from the same "HardwareCommentSection" string as
			// commentSectionContext. Equal min and max values fix the comment box at 600 by 500.
			var commentTextBoxStyle = this.GetRule(CCommentTextBox.CCommentTextBoxSchema, CreateUserClassContext("HardwareCommentSection"));
			commentTextBoxStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			commentTextBoxStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
			commentTextBoxStyle.Set(NBoxElement.MinWidthProperty, 600d);
			commentTextBoxStyle.Set(NBoxElement.MaxWidthProperty, 600d);
			commentTextBoxStyle.Set(NBoxElement.MinHeightProperty, 500d);
			commentTextBoxStyle.Set(NBoxElement.MaxHeightProperty, 500d);

			// Fixes combo boxes with this class at 365 wide.
			var maxCharacterComboBox = this.GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("HarwareSetupMaxCharacterComboBox"));
			maxCharacterComboBox.Set(NBoxElement.MinWidthProperty, 365d);
			maxCharacterComboBox.Set(NBoxElement.MaxWidthProperty, 365d);


			//------------ RELAY SETTINGS
			// seting stackpanel for activation timer
			var stackPanelActivationTimerContainer = CreateUserClassContext("RelayActivationTimerContainer");
			// Every rule keyed to this context styles the relay error state: red text on field
			// labels, a red border on masked boxes and top padding on error labels.
			var relayCustomErrorContainer = CreateDescendantOfUserClassContext("RelayCustomErrorContainer");

			// Fixes the activation timer stack at 280 wide so the timer inputs do not reflow as
			// their content changes.
			var stackPanelHardwareSetupBodyMasterRelayTimerFormat =
				this.GetRule(NStackPanel.NStackPanelSchema, stackPanelActivationTimerContainer);
			stackPanelHardwareSetupBodyMasterRelayTimerFormat.Set(NBoxElement.MaxWidthProperty, 280d);
			stackPanelHardwareSetupBodyMasterRelayTimerFormat.Set(NBoxElement.MinWidthProperty, 280d);

			var fieldLabelErrorMessage =  this.GetRule(CFieldLabel.CFieldLabelSchema, relayCustomErrorContainer);
			fieldLabelErrorMessage.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Red));

			var maskedTextBoxCustomTimerActivity = this.GetRule(NMaskedTextBox.NMaskedTextBoxSchema, relayCustomErrorContainer);
			maskedTextBoxCustomTimerActivity.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5d, 5d));
			maskedTextBoxCustomTimerActivity.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

			var labelErrorMessage = this.GetRule(CErrorMessageLabel.CErrorMessageLabelSchema, relayCustomErrorContainer);
			labelErrorMessage.Set(NBoxElement.PaddingProperty, new NMargins(0, 5, 0, 0));

			// Caps a text box and its error message at 175 by 100, with SmallFontSize between the
			// two parts.
			var pairTextBoxErrorMessage = this.GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("TextBoxErrorMessagePairBox"));
			pairTextBoxErrorMessage.Set(NPairBox.SpacingProperty, SmallFontSize);
			pairTextBoxErrorMessage.Set(NBoxElement.MaxWidthProperty, 175d);
			pairTextBoxErrorMessage.Set(NBoxElement.MaxHeightProperty, 100d);

			//----- formatting center panel
			var stackPanelSettingsContainer = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("CenterFormPanel"));
			// The settings panel is never narrower than 1000. The left margin of
			// SystemLargeSpacing separates it from whatever sits before it.
			stackPanelSettingsContainer.Set(NBoxElement.MinWidthProperty, 1000d);
			stackPanelSettingsContainer.Set(NWidget.MarginsProperty, new NMargins(SystemLargeSpacing, 0, 0, 0));

			//------------- Connection header

			var headerPanelCustomDevices = this.GetRule(NDockPanel.NDockPanelSchema, CreateUserClassContext("ConnectionHeaderPanel"));

			// Sets 25 on the left and right and SmallFontSize on the top and bottom. Top placement
			// keeps the header at the top when the dock panel is taller than its content.
			headerPanelCustomDevices.Set(NWidget.MarginsProperty, new NMargins(25, SmallFontSize, 25, SmallFontSize));
			headerPanelCustomDevices.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

			var subSectionTitleForm = CreateUserClassContext("SubSectionTitleLabel");
			var subSubSectionTitleLabel = this.GetRule(CH4Label.CH4LabelSchema, subSectionTitleForm);
			// Only bottom padding is set, which separates the sub-section title from the content
			// below it.
			subSubSectionTitleLabel.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, SmallFontSize));

			var subSectionNoResultTitleForm = CreateUserClassContext("NoResultLabel");
			var subSubNoResultTitleLabel = this.GetRule(CH1Label.CH1LabelSchema, subSectionNoResultTitleForm);
			// Shifts the "no result" heading 15 to the right and 5 down.
			subSubNoResultTitleLabel.Set(NBoxElement.PaddingProperty, new NMargins(15, 5, 0, 0));

			// Makes each single-selection tile a fixed 200 by 75 box with SmallFontSize padding on
			// all sides.
			var singleSelectionButtonCrTypeContentStyle = this.GetRule(CSingleSelectionButton.CSingleSelectionButtonSchema, CreateUserClassContext("HarwareSetup.SingleSelectionButton"));
			singleSelectionButtonCrTypeContentStyle.Set(NBoxElement.MaxHeightProperty, 75D);
			singleSelectionButtonCrTypeContentStyle.Set(NBoxElement.MinHeightProperty, 75D);

			singleSelectionButtonCrTypeContentStyle.Set(NBoxElement.MinWidthProperty, 200D);
			singleSelectionButtonCrTypeContentStyle.Set(NBoxElement.MaxWidthProperty, 200D);

			singleSelectionButtonCrTypeContentStyle.Set(NBoxElement.PaddingProperty, new NMargins(SmallFontSize), true);

			// Targets the H1 label inside a tile, pins it to the tile's top-left corner and sets
			// its font size to 22.
			var labelCrDeviceType = this.GetRule(CH1Label.CH1LabelSchema, InParentContext, CreateUserClassContext("HarwareSetup.SingleSelectionButton"));
			labelCrDeviceType.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			labelCrDeviceType.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

			this.DefaultFont(labelCrDeviceType, 22d);


			// Fixes combo boxes with this class at 300 wide.
			var comboboxInputBloomRoutingStyle = this.GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("HardwareSetupInputComboxSize"));
			comboboxInputBloomRoutingStyle.Set(NBoxElement.MaxWidthProperty, 300d);
			comboboxInputBloomRoutingStyle.Set(NBoxElement.MinWidthProperty, 300d);

		}
		/// <summary>
		/// Styles the top panel of the device create, edit and delete screens. It builds two
		/// contexts from one class string: one for the panel itself and one for elements below it.
		/// </summary>
		protected virtual void CreateHardwareSetupDeviceCRUDTopPanelTheme()
		{
			var hardwareCrudDeviceTopContainer = CreateUserClassContext("HardwareCrudDeviceTopContainer");
			var hardwareCrudDeviceTopContainerDescendant = CreateDescendantOfUserClassContext("HardwareCrudDeviceTopContainer");

			// The panel gets large spacing between its items and SystemLargeSpacing padding, the
			// same values as the dark container stack in CreateGeneralHardwareSetup.
			var stackPanelAtHardwareSetupCrudDevice = this.GetRule(NStackPanel.NStackPanelSchema, hardwareCrudDeviceTopContainer);
			stackPanelAtHardwareSetupCrudDevice.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
			this.Padding(stackPanelAtHardwareSetupCrudDevice, new NMargins(SystemLargeSpacing));

			// Matches H4 labels inside the top container and adds SmallFontSize of bottom padding
			// beneath them.
			var labelHeaderIcon = this.GetRule(CH4Label.CH4LabelSchema, hardwareCrudDeviceTopContainerDescendant);
			this.Padding(labelHeaderIcon, new NMargins(0, 0, 0, SmallFontSize));
		}
	}
}
