/*
 * Builds theme rules for the door editing screens, the edit header and the enrollment wizard and
 * list. Each rule pairs a widget schema with a user class name, an optional child or descendant
 * relation and an optional visual state, then sets sizes, spacing, placement, fonts, colors or
 * borders on it. The rules draw on shared spacing, font size and color values such as
 * SystemLargeSpacing, H1Size and ThemeColors. A widget takes these styles once its user class
 * string matches a name used here, so renaming either side silently drops the style.
 * CreateEnrollmentStyles and CreateEditControlStyles are entry points that fan out to the narrower
 * methods.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		/// <summary>
		/// Virtual so a derived theme can replace the door styles. Every rule here is independent,
		/// so statements can be reordered, but each class name must stay identical to the one the
		/// door widgets use.
		/// </summary>
		protected virtual void CreateDoorTheme()
		{
			// Descendant context for anything nested under a DoorContainer. The padding and
			// dark-state rules below combine it with a second condition, so they only affect
			// widgets inside that container.
			var doorContext = this.CreateDescendantOfUserClassContext("DoorContainer");

			NThemingContext doorEditPadding = this.CreateUserClassContext("DoorEditPadding");
            NThemingContext doorCommentSection = this.CreateUserClassContext("DoorCommentSection");

            // Matches any widget with the DoorEditPadding class that sits inside a DoorContainer.
            // The two-value NMargins gives SystemMediumSpacing on the left and right and nothing
            // on the top and bottom.
            NThemeRule doorEditPaddingRule = this.GetRule(NWidget.NWidgetSchema, doorEditPadding, doorContext);
			this.Padding(doorEditPaddingRule, new NMargins(SystemMediumSpacing, 0));

			// Applies only to stack panels in the DarkState inside a door container. A stack panel
			// with the same nesting in another state keeps its default spacing and padding.
			NThemeRule doorInformationSectionRule = this.GetRule(NStackPanel.NStackPanelSchema, DarkState, doorContext);
			doorInformationSectionRule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
			doorInformationSectionRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing));

			// Fixes the wireless icon at 23 wide and pushes it 5 units off its left neighbour,
			// using the left, top, right, bottom order of NMargins.
			NThemeRule doorWirelessIconRule = this.GetRule(NImageBox.NImageBoxSchema, this.CreateUserClassContext("WirelessIcon"));
			doorWirelessIconRule.Set(NImageBox.PreferredWidthProperty, 23d);
			doorWirelessIconRule.Set(NImageBox.MarginsProperty, new NMargins(5, 0, 0, 0));

			// The comment section panel and the text box inside it (next rule) both use Fit
			// placement, so the box fills whatever space the section receives.
			var doorCommentSectionRule = this.GetRule(NStackPanel.NStackPanelSchema, doorCommentSection);
			doorCommentSectionRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            doorCommentSectionRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            // Targets text boxes nested at any depth under the DoorCommentSection class, unlike
            // the rule above, which matches the section panel itself.
            NThemeRule doorCommentRule = this.GetRule(NTextBox.NTextBoxSchema, this.CreateDescendantOfUserClassContext("DoorCommentSection"));
			doorCommentRule.Set(NTextBox.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            doorCommentRule.Set(NTextBox.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            // Equal minimum and maximum heights pin the comment box at 500 whatever its content.
            // Extra lines of text do not grow it.
            doorCommentRule.Set(NTextBox.MinHeightProperty, 500D); 
			doorCommentRule.Set(NTextBox.MaxHeightProperty, 500D);
            doorCommentRule.Set(NTextBox.MultilineProperty, true);
            doorCommentRule.Set(NTextBox.AcceptsEnterProperty, true);
            // Multiline with AcceptsEnter lets Enter start a new line instead of being handled
            // elsewhere, and the text is capped at 240 characters.
            doorCommentRule.Set(NTextBox.MaxLengthProperty, 240);

            // Equal minimum and maximum widths lock association pair boxes at 300, with 5 units
            // between their two parts.
            NThemeRule associationPairBoxRule = this.GetRule(NPairBox.NPairBoxSchema, this.CreateUserClassContext("AssociationPairBox"));
			associationPairBoxRule.Set(NPairBox.MinWidthProperty, 300d);
			associationPairBoxRule.Set(NPairBox.MaxWidthProperty, 300d);
			associationPairBoxRule.Set(NPairBox.SpacingProperty, 5d);

            // Gives the information switch button a minimum width of 200 through the pair box
            // width property.
            NThemeRule infoSwitchButtonRule = this.GetRule(CSwitchButton.CSwitchButtonSchema, this.CreateUserClassContext("InformationSwitchButton"));
			infoSwitchButtonRule.Set(NPairBox.MinWidthProperty, 200d);

			// Keeps the relock panel at the bottom left of the space it is given instead of
			// stretching.
			NThemeRule relockOnRexPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("RelockOnRexPanel"));
			relockOnRexPanelRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			relockOnRexPanelRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Bottom);

			// Minimum width 250. The four-value margins leave 58 units below the button only.
			NThemeRule switchButtonRule = this.GetRule(CSwitchButton.CSwitchButtonSchema, this.CreateUserClassContext("SwitchButton"));
			switchButtonRule.Set(NPairBox.MinWidthProperty, 250d);
			switchButtonRule.Set(NPairBox.MarginsProperty, new NMargins(0, 0, 0, 58));

			// The combo box rules that follow all set min equal to max, fixing widths: 200 for
			// information, 365 for contact, association and REX, and 190 for automatic changes
			// further down.
			NThemeRule informationComboBox = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("InformationComboBox"));
			informationComboBox.Set(NComboBox.MinWidthProperty, 200d);
			informationComboBox.Set(NComboBox.MaxWidthProperty, 200d);

			NThemeRule contactComboBox = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("ContactComboBox"));
			contactComboBox.Set(NComboBox.MinWidthProperty, 365d);
			contactComboBox.Set(NComboBox.MaxWidthProperty, 365d);

			NThemeRule associationComboBox = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("AssociationComboBox"));
			associationComboBox.Set(NComboBox.MinWidthProperty, 365d);
			associationComboBox.Set(NComboBox.MaxWidthProperty, 365d);

			NThemeRule rexComboBox = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("RexComboBox"));
			rexComboBox.Set(NComboBox.MinWidthProperty, 365d);
			rexComboBox.Set(NComboBox.MaxWidthProperty, 365d);

			// Sets only a minimum width of 60 for time entry, so a longer mask can still widen the
			// box.
			NThemeRule timeEntryField = this.GetRule(NMaskedTextBox.NMaskedTextBoxSchema, this.CreateUserClassContext("TimeEntryMaskedTextBox"));
			timeEntryField.Set(NMaskedTextBox.MinWidthProperty, 60d);

			// Top-aligned column at least 125 wide with 5 units between stacked items.
			NThemeRule firstPersonPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("FirstPersonPanel"));
			firstPersonPanelRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Top);
			firstPersonPanelRule.Set(NStackPanel.MinWidthProperty, 125d);
			firstPersonPanelRule.Set(NStackPanel.VerticalSpacingProperty, 5d);

            // Margins of (0, 10, 0, 0) leave a 10-unit gap above the door error label only.
            var doorEditErrorMessageLabelContext = this.CreateUserClassContext("DoorEditErrorMessageLabel");
			NThemeRule doorEditErrorMessageLabelRule = this.GetRule(NLabel.NLabelSchema, doorEditErrorMessageLabelContext);
			doorEditErrorMessageLabelRule .Set(NLabel.MarginsProperty, new NMargins(0, 10, 0, 0));
			
			// Keypad panel is at least 500 wide, left aligned, with 5 units between its rows.
			NThemeRule keypadPanelContext = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("KeypadPanel"));
			keypadPanelContext.Set(NStackPanel.MinWidthProperty, 500d);
			keypadPanelContext.Set(NStackPanel.VerticalSpacingProperty, 5d);
			keypadPanelContext.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			
			// Card and PIN items sit 10 apart horizontally, and the whole row is indented 5 units
			// on the left.
			NThemeRule keypadCardPinPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("KeypadCardPinPanel"));
			keypadCardPinPanelRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			keypadCardPinPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 10d);
			keypadCardPinPanelRule.Set(NStackPanel.MarginsProperty, new NMargins(5, 0, 0, 0));
			
			// Left-aligned group with 10 units between its rows of radio buttons.
			NThemeRule keypadRadioButtonGroupPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("KeypadRadioButtonGroupPanel"));
			keypadRadioButtonGroupPanelRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			keypadRadioButtonGroupPanelRule.Set(NStackPanel.VerticalSpacingProperty, 10d);

			NThemeRule automaticChangesComboBox = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("AutomaticChangesComboBox"));
			automaticChangesComboBox.Set(NComboBox.MinWidthProperty, 190d);
			automaticChangesComboBox.Set(NComboBox.MaxWidthProperty, 190d);
		}

		/// <summary>
		/// Entry point for edit control styling. It currently delegates only to the edit header
		/// rule.
		/// </summary>
		private void CreateEditControlStyles()
		{
			CreateEditHeaderControlTheme();
		}

		/// <summary>
		/// Targets dock panels with the EditHeaderControlPanel class, giving them 45 left, 10 top,
		/// 25 right and 10 bottom margins, centered vertically. Virtual so derived themes can
		/// override it.
		/// </summary>
		protected virtual void CreateEditHeaderControlTheme()
		{
			NThemeRule editHeaderControlStackPanelRule = this.GetRule(NDockPanel.NDockPanelSchema, this.CreateUserClassContext("EditHeaderControlPanel"));
			editHeaderControlStackPanelRule.Set(NStackPanel.MarginsProperty, new NMargins(45, 10, 25, 10));
			editHeaderControlStackPanelRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Center);
		}

        /// <summary>
        /// Entry point for all enrollment styling. It runs the unassigned list, status, indicator
        /// and wizard style groups in turn.
        /// </summary>
        private void CreateEnrollmentStyles()
        {
	        CreateUnassignedEnrollmentListStyles();
	        CreateEnrollmentStatusStyles();
	        CreateEnrollmentIndicatorStyles();
	        CreateEnrollmentWizardStyles();
        }
        
        private void CreateEnrollmentWizardStyles()
        {
	        CreateControllerCardStyles();
        }

        /// <summary>
        /// Styles the enrollment wizard: fixed-width cards with a title row, a white content area
        /// and a radio group grid, plus the center, instruction and action bar stacks and the
        /// scrolling area behind them.
        /// </summary>
        private void CreateControllerCardStyles()
        {
	        var enrollmentWizardCardContext = this.CreateUserClassContext("EnrollmentWizardCard");
	        // A child-of context, used below to style the labels directly inside the title panel.
	        // The rule at 142 instead styles the title panel itself through a plain user class
	        // context with the same name.
	        var enrollmentWizardCardTitleContext = this.CreateChildOfUserClassContext("EnrollmentWizardCardTitle");
	        var enrollmentWizardCardRadioGroupGridContext = this.CreateUserClassContext("EnrollmentWizardCardRadioGroupGrid");
	        
	        var enrollmentWizardCardRule = this.GetRule(NStackPanel.NStackPanelSchema, enrollmentWizardCardContext);
	        // Same card schema and class as the base rule, narrowed by the first-child and
	        // last-child states so the outer margins differ by position.
	        var enrollmentWizardCardFirstChildRule = this.GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, enrollmentWizardCardContext);
	        var enrollmentWizardCardLastChildRule = this.GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, enrollmentWizardCardContext);
	        
	        var enrollmentWizardCardTitleRule = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentWizardCardTitle"));
	        var enrollmentWizardCardTitleFirstChildRule = this.GetRule(NLabel.NLabelSchema, IsFirstChildState, enrollmentWizardCardTitleContext);
	        var enrollmentWizardCardTitleLastChildRule = this.GetRule(NLabel.NLabelSchema, IsLastChildState, enrollmentWizardCardTitleContext);

	        var enrollmentWizardCardContentRule =
		        this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentWizardCardContent"));
	        
	        var enrollmentWizardCardRadioGroupGridRule = this.GetRule(NStackPanel.NStackPanelSchema, enrollmentWizardCardRadioGroupGridContext);
	        
	        var centerStackRule = 
		        this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentWizardCenterStack"));
	        
	        var instructionStackRule =
		        this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentWizardInstructionStack"));
	        
	        // The image box and label rules match only direct children of the instruction stack,
	        // so images or labels nested deeper keep their defaults.
	        var instructionImageBoxRule = 
		        this.GetRule(NImageBox.NImageBoxSchema, CreateChildOfUserClassContext("EnrollmentWizardInstructionStack"));
	        
	        var instructionLabelRule = 
		        this.GetRule(NLabel.NLabelSchema, CreateChildOfUserClassContext("EnrollmentWizardInstructionStack"));
	        
	        var actionBarStackRule =
		        this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentWizardActionBarStack"));
	        
	        // Center and action bar stacks share the lightest grey, while the instruction strip
	        // uses the lighter grey so it stands out between them.
	        this.Background(centerStackRule, ThemeColors.LightestGrey);
	        this.Background(instructionStackRule, ThemeColors.LighterGrey);
	        this.Background(actionBarStackRule, ThemeColors.LightestGrey);
	        
	        // Instruction strip is at least 41 high, padded horizontally by SystemLargeSpacing,
	        // with gray text.
	        instructionStackRule.Set(NStackPanel.MinHeightProperty, 41d);
	        this.Padding(instructionStackRule, new NMargins(SystemLargeSpacing, 0));
	        this.GrayTextFill(instructionStackRule);
	        this.Padding(actionBarStackRule, new NMargins(18, 15));

	        // The instruction image is fixed at 48 by 36, since each pair of min and max values is
	        // equal.
	        var instructionImageBoxSize = 48d;
            var instructionImageBoxHeight = 36d;
	        instructionImageBoxRule.Set(NImageBox.MinWidthProperty, instructionImageBoxSize);
	        instructionImageBoxRule.Set(NImageBox.MaxWidthProperty, instructionImageBoxSize);
	        instructionImageBoxRule.Set(NImageBox.MinHeightProperty, instructionImageBoxHeight);
	        instructionImageBoxRule.Set(NImageBox.MaxHeightProperty, instructionImageBoxHeight);
            this.DefaultFont(instructionLabelRule, H4Size, ENFontStyle.Regular);

            // Cards are pinned to 650 wide, on a lighter grey background, with 15 units of padding
            // on the left and right only.
            enrollmentWizardCardRule.Set(NStackPanel.MinWidthProperty, 650d);
	        enrollmentWizardCardRule.Set(NStackPanel.MaxWidthProperty, 650d);
	        this.Background(enrollmentWizardCardRule, ThemeColors.LighterGrey);
			this.Padding(enrollmentWizardCardRule, new NMargins(15, 0, 15, 0)); 

			// A first-child card gets large spacing on its left and top. A last-child card also
			// gets it on the right, which closes off the trailing edge.
			this.Margins(enrollmentWizardCardFirstChildRule, new NMargins(SystemLargeSpacing, SystemLargeSpacing, 0, 0));
			this.Margins(enrollmentWizardCardLastChildRule, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, 0));
			
			// Title panel has 15 horizontal padding, NormalFontSize as top and bottom margin, and
			// at least 44 height.
			this.Padding(enrollmentWizardCardTitleRule, new NMargins(15, 0));
			this.Margins(enrollmentWizardCardTitleRule, new NMargins(0, NormalFontSize));
			enrollmentWizardCardTitleRule.Set(NStackPanel.MinHeightProperty, 44d);

			// The first title label becomes a round badge. With min and max sizes both 30 and the
			// corner radius 30 / 2 = 15, each corner is half the side, so the 30 by 30 box draws
			// as a circle. Zero padding and margins stop the box from growing past 30.
			var commonRadius = 30.0d;
			var border = new NBorder();
			border.SetRadiuses(commonRadius / 2);

			this.Border(enrollmentWizardCardTitleFirstChildRule, border);
			this.MinimumSize(enrollmentWizardCardTitleFirstChildRule, commonRadius, commonRadius);
			this.Padding(enrollmentWizardCardTitleFirstChildRule, NMargins.Zero);
            this.Margins(enrollmentWizardCardTitleFirstChildRule, NMargins.Zero);
			this.Background(enrollmentWizardCardTitleFirstChildRule, ThemeColors.Primary);
			this.TextFill(enrollmentWizardCardTitleFirstChildRule, NColor.White);
			enrollmentWizardCardTitleFirstChildRule.Set(NLabel.MaxHeightProperty, commonRadius, true);
			enrollmentWizardCardTitleFirstChildRule.Set(NLabel.MaxWidthProperty, commonRadius, true);

			// The last title label is the heading text. It sits 5 units right of the badge at
			// H1Size in bold, while the badge number uses 15 in bold.
			this.Margins(enrollmentWizardCardTitleLastChildRule, new NMargins(5, 0, 0, 0));
			this.DefaultFont(enrollmentWizardCardTitleFirstChildRule, 15d, ENFontStyle.Bold);
			this.DefaultFont(enrollmentWizardCardTitleLastChildRule, H1Size, ENFontStyle.Bold);

			// Content area is white with large padding inside and a 15-unit gap below.
			this.Padding(enrollmentWizardCardContentRule, new NMargins(SystemLargeSpacing));
			this.Margins(enrollmentWizardCardContentRule, new NMargins(0, 0, 0, 15));
			
			this.Background(enrollmentWizardCardContentRule, NColor.White);

			// Radio group grid is padded 30 on every side on the lighter grey card color.
			this.Background(enrollmentWizardCardRadioGroupGridRule, ThemeColors.LighterGrey);
			this.Padding(enrollmentWizardCardRadioGroupGridRule, new NMargins(30, 30, 30, 30));

			// Two separate classes let the wizard choose a 5 or 10 unit gap between the parts of a
			// pair box by class name.
			var pairBox5SpacingRule = this.GetRule(NPairBox.NPairBoxSchema, this.CreateUserClassContext("EnrollmentWizardCardPairBox5Spacing"));
			var pairBox10SpacingRule = this.GetRule(NPairBox.NPairBoxSchema, this.CreateUserClassContext("EnrollmentWizardCardPairBox10Spacing"));
			
			pairBox5SpacingRule.Set(NPairBox.SpacingProperty, 5.0d);
			pairBox10SpacingRule.Set(NPairBox.SpacingProperty, 10.0d);
			
			// Scrolling area behind the cards takes the lightest grey and has its border removed.
			var enrollmentScrollableContentRule =
				this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("EnrollmentScrollContent"));
			
			this.Background(enrollmentScrollableContentRule, new NColorFill(ThemeColors.LightestGrey));
			this.ClearBorderAndBorderThickness(enrollmentScrollableContentRule);
        }
        
        /// <summary>
        /// All three rules require the NormalLookState, so other look states keep their default
        /// styling.
        /// </summary>
        private void CreateUnassignedEnrollmentListStyles()
        {
			var unassignedEnrollmentListStyleRule = 
		        this.GetRule(NStackPanel.NStackPanelSchema, NormalLookState, CreateUserClassContext("UnassignedEnrollmentWindow"));
	        // Lays the window's children out left to right, aligned to the bottom. Fill and fit
	        // mode First mean the first child takes any extra width and is also the one shrunk
	        // when space runs short.
	        unassignedEnrollmentListStyleRule.Set(NDirectedLayoutPanel<NStackLayout>.DirectionProperty, ENHVDirection.LeftToRight);
	        unassignedEnrollmentListStyleRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
	        unassignedEnrollmentListStyleRule.Set(NStackPanel.FillModeProperty, ENStackFillMode.First);
	        unassignedEnrollmentListStyleRule.Set(NStackPanel.FitModeProperty, ENStackFitMode.First);
            
			// Grid views that are direct children of the window are fixed at 350 high by equal min
			// and max values.
			var unassignedEnrollmentListTableGridViewRule = this.GetRule(NTableGridView.NTableGridViewSchema, NormalLookState ,CreateChildOfUserClassContext("UnassignedEnrollmentWindow"));
			unassignedEnrollmentListTableGridViewRule.Set(NWidget.MinHeightProperty, 350d);
			unassignedEnrollmentListTableGridViewRule.Set(NWidget.MaxHeightProperty, 350d);

			// Same child-of context as the grid rule but for stack panels. It pads them 24
			// horizontally and 10 vertically, with 10 units between items.
			var unassignedEnrollmentListStackPanelRule =
				this.GetRule(NStackPanel.NStackPanelSchema, NormalLookState, CreateChildOfUserClassContext("UnassignedEnrollmentWindow"));
			unassignedEnrollmentListStackPanelRule.Set(NWidget.PaddingProperty, new NMargins(24, 10));
			unassignedEnrollmentListStackPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 10d);
		}
	}
}
