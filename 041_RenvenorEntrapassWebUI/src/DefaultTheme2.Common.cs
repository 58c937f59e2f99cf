/*
 * Builds part of the theme by registering Nevron theme rules. Each rule pairs a widget schema with
 * selector parts: user classes such as "CsvControlContainer", child or descendant contexts, first
 * or last child positions, parent steps and mouse-over states. Layout, font and color values are
 * then set on the rule. CreateCommonTheme runs three creation steps in a fixed order. The private
 * methods style widgets tagged with the CSV wizard, HID and import-complete user classes. A widget
 * picks up these styles only when its user class string matches the literal used here exactly.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	/// <summary>
	/// DefaultTheme2 partial class for common styles
	/// </summary>
	public partial class DefaultTheme2 : NWindows8Theme
	{
		#region Theme Creation

		/// <summary>
		/// Creates the common Windows 8 theme elements.
		/// </summary>
		protected virtual void CreateCommonTheme()
		{
			CreateAutoCompleteSideBarTheme();
			CreateCommonTopBarStyles();
			CreateCommonOffsetStyles();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Styles the CSV wizard step. The outer dock panel is light grey and holds a white padded
		/// panel. Progress labels, buttons, error text, headers and progress bars are styled when
		/// they sit directly inside a "CsvControlContainer".
		/// </summary>
		private void CreateCardHolderCsvStyle()
		{
			NThemingContext containerContext = CreateUserClassContext("CsvWizardStepContent");

			// Background
			var containerRule = GetRule(NDockPanel.NDockPanelSchema, containerContext);
			Background(containerRule, ThemeColors.LightestGrey);

			// CsvPaddedContent
			NThemingContext contentContext = CreateUserClassContext("CsvPaddedContent");
			var contentRule = GetRule(NDockPanel.NDockPanelSchema, contentContext);
			Background(contentRule, NColor.White);
			// The two-value margins give 30 on the left and right and 10 on the top and bottom.
			// The white panel then stands apart from the grey background around it.
			Margins(contentRule, new NMargins(30d, 10d));
			Padding(contentRule, new NMargins(30d));

			//-----------------------------------------------
			// Control Container
			//-----------------------------------------------
			NThemingContext controlContainerContext = CreateUserClassContext("CsvControlContainer");
			var controlContainerRule = GetRule(NStackPanel.NStackPanelSchema, controlContainerContext);
			// The stack panel fills its parent vertically, so the child-of rules below lay out
			// against the full height of the step.
			controlContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill, true);
			var controlContainerDockRule = GetRule(NDockPanel.NDockPanelSchema, controlContainerContext);

			//-----------------------------------------------
			// CSV progressbar Items
			//-----------------------------------------------
			var progressBarContainerContext = CreateUserClassContext("CsvProgressBarContainer");
			var progressBarContainerRule = GetRule(NDockPanel.NDockPanelSchema, progressBarContainerContext);
			// Applies to a dock panel tagged "CsvProgressBarContainer". It stretches across the
			// width and is centered vertically.
			progressBarContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
			progressBarContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
		

			// Targets the stack panel that is a direct child of the progress bar container. The 15
			// spacing separates the two text labels styled next.
			var progressBarContainerStackRule = GetRule(NStackPanel.NStackPanelSchema, CreateChildOfUserClassContext("CsvProgressBarContainer"));
			progressBarContainerStackRule.Set(NStackPanel.VerticalSpacingProperty, 15D);

			// Matches a label that is the last child of a stack panel that is itself a child of
			// "CsvProgressBarContainer". Only that trailing label gets the bold H4 size.
			var progressBarTextLastRule = GetRule(
				NLabel.NLabelSchema,
				IsLastChildState,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfUserClassContext("CsvProgressBarContainer")
			);
			DefaultFont(progressBarTextLastRule, H4Size, ENFontStyle.Bold, false);
			progressBarTextLastRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary));
			progressBarTextLastRule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			progressBarTextLastRule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			// Same selector chain as above, but for the first child label. It uses a regular 19
			// size, so the two lines differ only in weight and size, while color and centering
			// match.
			var progressBarTextFirstRule = GetRule(
				NLabel.NLabelSchema,
				IsFirstChildState,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfUserClassContext("CsvProgressBarContainer")
			);
			DefaultFont(progressBarTextFirstRule, 19d, ENFontStyle.Regular, false);
			progressBarTextFirstRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary));
			progressBarTextFirstRule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			progressBarTextFirstRule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			//-----------------------------------------------
			// Container Items
			//-----------------------------------------------
			var containerPanelContext = CreateChildOfUserClassContext("CsvControlContainer");

			// Only the first CSecondaryButton among the container's direct children gets the 369
			// by 184 minimum size. Later buttons keep their default size.
			var controlCardRule = GetRule(CSecondaryButton.CSecondaryButtonSchema, IsFirstChildState, containerPanelContext);
			controlCardRule.Set(NBoxElement.MinHeightProperty, 184d);
			controlCardRule.Set(NBoxElement.MinWidthProperty, 369d);
			controlCardRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			// Gray description labels are centered with a 15 top margin, which separates each one
			// from the element above it.
			var controlDescriptionRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("CsvControlGrayFontLabel"));
			controlDescriptionRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			controlDescriptionRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			controlDescriptionRule.Set(NWidget.MarginsProperty, new NMargins(0d, 15d, 0d, 0d));
			TextFill(controlDescriptionRule, ThemeColors.Grey, true);


			// Sets all four margins to zero for the last gray label, overriding the 15 top margin
			// from the general rule when both match.
			var controlDescriptionSpecial = GetRule(NLabel.NLabelSchema, IsLastChildState, CreateUserClassContext("CsvControlGrayFontLabel"));
			controlDescriptionSpecial.Set(NWidget.MarginsProperty, new NMargins(0d, 0d, 0d, 0d));

			var iconsContext = CreateDescendantOfTypeContext(CSecondaryButton.CSecondaryButtonSchema);
			var iconsRule = GetRule(CH1Label.CH1LabelSchema, iconsContext, IsMouseOverState, IsFirstChildState, containerPanelContext);

			// The selector walks outward from a first-child label, to a descendant of a
			// CSecondaryButton, to that button being the first child of the control container. The
			// label gets DefaultIconsFont at size 26.
			var iconsRuleLabel = GetRule(NLabel.NLabelSchema, IsFirstChildState, CreateDescendantOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsFirstChildState, containerPanelContext);
			DefaultIconsFont(iconsRuleLabel, 26d);

			//-----------------------------------------------
			// Error Message
			//-----------------------------------------------
			var erroMessageContext = CreateChildOfUserClassContext("CsvControlContainer");
			// Error labels inside the control container are centered and pinned to the top. They
			// get a 10 vertical margin and no horizontal margin.
			var errorMessageRule = GetRule(CErrorMessageLabel.CErrorMessageLabelSchema, erroMessageContext);
			errorMessageRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			errorMessageRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
			Margins(errorMessageRule, new NMargins(0d, 10d));

			//-----------------------------------------------
			// Dark Header
			//-----------------------------------------------
			var darkHeaderRule = GetRule(CH3Label.CH3LabelSchema, DarkState, containerPanelContext);
			darkHeaderRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			darkHeaderRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
			TextFill(darkHeaderRule, NColor.Black);
			Background(darkHeaderRule, NColor.Transparent);
			Margins(darkHeaderRule, new NMargins(0d, SmallFontSize));

			//-----------------------------------------------
			// Control Inline
			//-----------------------------------------------

			var containerStackPanelRule = GetRule(NStackPanel.NStackPanelSchema, containerPanelContext);
			// Every stack panel directly inside the control container is left aligned, with 5
			// horizontal spacing between items.
			containerStackPanelRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			containerStackPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 5D);
			NMargins controlContainerStackMargin = new NMargins(0, SmallFontSize);
			Margins(containerStackPanelRule, controlContainerStackMargin);

			//-----------------------------------------------
			// CSV ProgressBar
			//-----------------------------------------------
			var progressBarRule = GetRule(NProgressBar.NProgressBarSchema, containerPanelContext);
			// The four-value margins are left, top, right, bottom. The result matches a
			// vertical-only margin of SmallFontSize with zero sides.
			progressBarRule.Set(NWidget.MarginsProperty, new NMargins(0d, SmallFontSize, 0d, SmallFontSize));
			progressBarRule.Set(NWidget.PreferredHeightProperty, 54d);

			//-----------------------------------------------
			// CSV Gray ProgressBar Items
			//-----------------------------------------------
			var progressBarRunningRule = GetRule(NProgressBarCompletedPart.NProgressBarCompletedPartSchema, containerPanelContext);
			// The completed part of a progress bar in the container is shifted with a -10 top
			// margin.
			progressBarRunningRule.Set(NWidget.MarginsProperty, new NMargins(0, -10, 0, 0));
			
			// Repeats the same -10 top margin for the NormalLookState selector. That
			// state-qualified rule then yields the same offset as the plain one.
			var progressBarRule2 = GetRule(NProgressBarCompletedPart.NProgressBarCompletedPartSchema, NormalLookState, containerPanelContext);
			progressBarRule2.Set(NWidget.MarginsProperty, new NMargins(0, -10, 0, 0));

			//-----------------------------------------------
			// Page 2 Container
			//-----------------------------------------------

			var page2HeaderRule = GetRule(CH2Label.CH2LabelSchema, containerPanelContext);
			page2HeaderRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary));
			HorizontalPlacementCenter(page2HeaderRule);

			var page2SubHeaderRule = GetRule(CH3Label.CH3LabelSchema, containerPanelContext);
			page2SubHeaderRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary));
			HorizontalPlacementCenter(page2SubHeaderRule);
			page2SubHeaderRule.Set(NWidget.MarginsProperty, new NMargins(0d, 0d, 0d, SmallFontSize));
		}



		/// <summary>
		/// Styles the HID panel and its title bar, inner stack panels, table, pair box spacing,
		/// left-aligned buttons, and fixed-width barcode inputs.
		/// </summary>
		private void CreateCardHolderHIDStyle()
		{
			NThemingContext containerContext = CreateUserClassContext("HIDContainer");
			NThemingContext containerContextChild = CreateChildOfUserClassContext("HIDContainer");
			NThemingContext containerContextDescendant = CreateDescendantOfUserClassContext("HIDContainer");

			var containerContextStack = GetRule(NStackPanel.NStackPanelSchema, containerContext);
			containerContextStack.Set(NStackPanel.VerticalSpacingProperty, 0d);
			// Zero vertical spacing and zero padding let the title bar and body stack flush
			// against each other.
			containerContextStack.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

			var containerContextSmallStack = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("StackPanelVerticalSpacingSmall"));
			// Despite the class name, this rule sets horizontal spacing, using SmallFontSize.
			containerContextSmallStack.Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);

			var tableContext = CreateUserClassContext("HIDTable");
			var tableRule = GetRule(CTable.CTableSchema, tableContext);
			// A "HIDTable" grows to at most 190 high.
			tableRule.Set(NBoxElement.MaxHeightProperty, 190d);

			var pairBoxContext = CreateUserClassContext("HIDPairBox");
			var spacingRule = GetRule(NPairBox.NPairBoxSchema, pairBoxContext);
			spacingRule.Set(NPairBox.SpacingProperty, 10d);

			//------------------------------------------------
			// Container Panel
			//------------------------------------------------
			var containerPanelTitleRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HIDContainerTitle"), containerContextChild);
			Background(containerPanelTitleRule, ThemeColors.LightestGrey);
			Padding(containerPanelTitleRule, new NMargins(30, 15));

			var containerPanelTitleLabelRule = GetRule(CH1Label.CH1LabelSchema, CreateUserClassContext("HIDContainerTitle"), containerContextChild);
			containerPanelTitleLabelRule.Set(CH1Label.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// The last direct child stack panel of the container is the body. It gets 30 padding
			// on every side and 30 spacing between rows.
			var containerPanelLastRule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, containerContextChild);
			containerPanelLastRule.Set(NStackPanel.VerticalSpacingProperty, 30d);
			Padding(containerPanelLastRule, new NMargins(30));

			// The parent step moves the match one level up. A stack panel whose parent is a last
			// child somewhere inside "HIDContainer" gets the tighter 15 spacing.
			var containerPanelFromCodeRule = GetRule(NStackPanel.NStackPanelSchema, InParentContext, IsLastChildState, containerContextDescendant);
			containerPanelFromCodeRule.Set(NStackPanel.VerticalSpacingProperty, 15D);

			// Two parent steps lead to a last child of "HIDContainer". A CH1 label at that depth
			// is indented on the left by NormalFontSize.
			var containerPanelTitleFromCodeRule = GetRule(CH1Label.CH1LabelSchema, InParentContext, InParentContext, IsLastChildState, containerContextChild);
			containerPanelTitleFromCodeRule.Set(CH1Label.PaddingProperty, new NMargins(NormalFontSize, 0, 0, 0));

			var buttonContainerPanelContext = CreateDescendantOfUserClassContext("HIDContainer");
			// Every button anywhere inside "HIDContainer" is left aligned, not only direct
			// children.
			var containerButton = GetRule(NButton.NButtonSchema, buttonContainerPanelContext);
			containerButton.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			var barcodeOptionsContext = CreateUserClassContext("BarcodeOptionsPanel");
			var barcodeOptionsContextRule = GetRule(NStackPanel.NStackPanelSchema, barcodeOptionsContext);
			// The options panel and its radio group share a 325 minimum height.
			barcodeOptionsContextRule.Set(NBoxElement.MinHeightProperty, 325d);

			var barcodeGroupRule = GetRule(NRadioButtonGroup.NRadioButtonGroupSchema, CreateUserClassContext("BarcodeOptionsRadioGroup"));
			barcodeGroupRule.Set(NBoxElement.MinHeightProperty, 325d);

			var barcodeCbxRule = GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("BarcodeComboBox"));
			// Setting the minimum and maximum width to the same 350 fixes the combo box width. The
			// text box below follows the same pattern, so the two barcode inputs line up.
			barcodeCbxRule.Set(NBoxElement.MinWidthProperty, 350d);
			barcodeCbxRule.Set(NBoxElement.MaxWidthProperty, 350d);
			barcodeCbxRule.Set(NBoxElement.MinHeightProperty, 45D);

			var barcodeTextBox = GetRule(NTextBox.NTextBoxSchema, CreateUserClassContext("BarcodeTextBox"));
			barcodeTextBox.Set(NBoxElement.MinWidthProperty, 350d);
			barcodeTextBox.Set(NBoxElement.MaxWidthProperty, 350d);
			barcodeTextBox.Set(NBoxElement.MinHeightProperty, 45D);
		}

		/// <summary>
		/// Styles the import-complete page: spaced rows of centered primary labels, fixed-size
		/// icons, and an image that appears only on hover over "ImportButtonContent".
		/// </summary>
		private void CreateCompletedPageStyle()
		{
			NThemingContext containerContext = CreateUserClassContext("ImportCompleteContainer");
			NThemingContext containerDescendantContext = CreateDescendantOfUserClassContext("ImportCompleteContainer");
			var stackPanelContainer = GetRule(NStackPanel.NStackPanelSchema, containerContext);

			NThemingContext containerCompletedContext = CreateUserClassContext("CsvCompletedPage");
			var containerCompletedRule = GetRule(NStackPanel.NStackPanelSchema, containerCompletedContext);
			// Rows in "CsvCompletedPage" are 10 apart, with a 15 margin above and below the whole
			// stack and none at the sides.
			containerCompletedRule.Set(NStackPanel.VerticalSpacingProperty, 10D);
			containerCompletedRule.Set(NStackPanel.MarginsProperty, new NMargins(0, 15));

			NThemingContext containerCompletedInlineContext = CreateChildOfUserClassContext("CsvCompletedPage");
			// The parent step makes this match an image box whose parent carries
			// "CsvCompletedPage". It is sized 30 by 30.
			var containerCompletedInlineRule = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateUserClassContext("CsvCompletedPage"));
			containerCompletedInlineRule.Set(NBoxElement.PreferredHeightProperty, 30d);
			containerCompletedInlineRule.Set(NBoxElement.PreferredWidthProperty, 30d);
			var containerCompletedTextRule = GetRule(NLabel.NLabelSchema, containerCompletedInlineContext);
			containerCompletedTextRule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			containerCompletedTextRule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			TextFill(containerCompletedTextRule, ThemeColors.Primary);

			// With the minimum and maximum both at 38, a CFSLabel directly inside the completed
			// page stays exactly 38 by 38, whatever its content.
			var containerCompletedTextLabelRule = GetRule(CFSLabel.CFSLabelSchema, containerCompletedInlineContext);
			containerCompletedTextLabelRule.Set(NBoxElement.MinHeightProperty, 38d);
			containerCompletedTextLabelRule.Set(NBoxElement.MinWidthProperty, 38d);
			containerCompletedTextLabelRule.Set(NBoxElement.MaxHeightProperty, 38d);
			containerCompletedTextLabelRule.Set(NBoxElement.MaxWidthProperty, 38d);

			// Among the direct child labels of the completed page, only the last one is bold at
			// NormalFontSize.
			var containerCompletedTextLabelInlineRule = GetRule(NLabel.NLabelSchema, IsLastChildState, containerCompletedInlineContext);
			DefaultFont(containerCompletedTextLabelInlineRule, NormalFontSize, ENFontStyle.Bold);

			// A CImageBoxVariable two levels below "ImportButtonContent" is hidden by default.
			var imageBoxRule = GetRule(CImageBoxVariable.CImageBoxVariableSchema, InParentContext, InParentContext, CreateUserClassContext("ImportButtonContent"));
			imageBoxRule.Set(CImageBoxVariable.ImageStateProperty, ImageState.Hide);
		
			// Adding the mouse-over state switches the same image to shown. Moving the pointer
			// over the button content reveals it, and moving away falls back to the hidden rule
			// above.
			var imageBoxMouseOverRule = GetRule(CImageBoxVariable.CImageBoxVariableSchema, InParentContext, InParentContext, CreateUserClassContext("ImportButtonContent"), IsMouseOverState);
			imageBoxMouseOverRule.Set(CImageBoxVariable.ImageStateProperty, ImageState.Show);

			// Status widget icons get a 20 by 20 preferred size.
			var imageStatusIconRule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext("StatusWidgetIcon"));
			imageStatusIconRule.Set(NBoxElement.PreferredHeightProperty, 20d);
			imageStatusIconRule.Set(NBoxElement.PreferredWidthProperty, 20d);
		}
		#endregion
	}
}
