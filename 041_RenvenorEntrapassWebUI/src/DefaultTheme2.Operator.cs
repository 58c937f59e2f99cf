/*
 * Builds the theme rules for the operator screens, such as the operator info form, the top bar
 * with the logo and operator picture, the login details and the logout area. Each method looks up
 * a rule with GetRule, using a widget schema, an optional state and a context built from a user
 * class string, and then sets layout and look properties on it. A widget gets these styles only if
 * it carries the same user class string, so renaming a string on either side breaks the match.
 * CreateOperatorBarStyles fills the bar styles by calling the content, login info and logout
 * builders in turn.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using CComboBox = Renvenor.Entrapass.Web.UI.Controls.CComboBox;
using CStackPanel = Renvenor.Entrapass.Web.UI.Controls.CStackPanel;
using CTextBox = Renvenor.Entrapass.Web.UI.Controls.CTextBox;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Protected Methods

        /// <summary>
        /// Virtual hook for the operator part of the theme; a subclass can override it to add rules
        /// or to replace the info form styles. The base version builds only the info form rules.
        /// </summary>
        protected virtual void CreateOperatorTheme()
        {
            CreateOperatorInfoStyles();
        }
        #endregion Protected Methods

        #region Private methods

        /// <summary>
        /// Styles the operator info form, including the header, section labels, panels, combo
        /// boxes, text boxes, the welcome box and the spacer stacks. Most rules only fix sizes,
        /// spacing and placement.
        /// </summary>
        private void CreateOperatorInfoStyles()
        {
            // Shared spacing values: 30 for the large gaps and 20 for the medium ones.
            const double systemLargeSpacing = 30;
            const double systemMediumSpacing = 20;

            NThemeRule operatorHeaderContainerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorHeaderContainer"));
            // Pads the header with 20 on the left, top and right and 0 at the bottom, so the
            // content below starts right under it.
            this.Padding(operatorHeaderContainerRule, new NMargins(systemMediumSpacing, systemMediumSpacing, systemMediumSpacing, 0));

            NThemeRule operatorInfoSectionLabel = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("OperatorInfoSectionLabel"));
            // NMargins takes left, top, right and bottom here, giving 15 of padding to the left
            // and below the label only.
            operatorInfoSectionLabel.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 0, 15));
            operatorInfoSectionLabel.Set(NWidget.MarginsProperty, new NMargins(15, 0));

            NThemeRule operatorInfoLabelRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("OperatorInfoLabel"));
            // Info labels sit at the bottom and centre of their slot, and the 6 of top padding
            // keeps them off the item above.
            operatorInfoLabelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
            operatorInfoLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            operatorInfoLabelRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 6, 0, 0));

            NThemeRule operatorInfoErrorLabelRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("OperatorInfoErrorLabel"));
            operatorInfoErrorLabelRule.Set(NWidget.MarginsProperty, new NMargins(0, 5, 0, 0));
            // Setting the minimum and maximum to the same 238 fixes the width. The combo box and
            // text box rules below use 238 too, so error text wraps at the width of the fields it
            // belongs to.
            operatorInfoErrorLabelRule.Set(NBoxElement.MinWidthProperty, 238.0);
            operatorInfoErrorLabelRule.Set(NBoxElement.MaxWidthProperty, 238.0);

            NThemeRule operatorInfoPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorInfoPanel"));
            operatorInfoPanelRule.Set(NStackPanel.HorizontalSpacingProperty, systemLargeSpacing);
            // Padding of 45 on the sides and bottom and 50 on top frames the whole info panel. Its
            // children are spaced 30 apart across.
            operatorInfoPanelRule.Set(NStackPanel.PaddingProperty, new NMargins(45, 50, 45, 45), true);

            NThemeRule operatorInfoComboBoxRule = GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("OperatorInfoComboBox"));
            // Fit stretches the combo box across its slot, but the equal 238 limits below cap the
            // result, so it always ends up 238 wide.
            operatorInfoComboBoxRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            operatorInfoComboBoxRule.Set(NBoxElement.MinWidthProperty, 238.0);
            operatorInfoComboBoxRule.Set(NBoxElement.MaxWidthProperty, 238.0);

            // The welcome box is fixed at 264 wide on a dark grey fill (RGB 67, 67, 67), with 30
            // of padding on three sides and 27 on top.
            NThemeRule operatorInfoWelcomeBoxRule = GetRule(CStackPanel.CStackPanelSchema, CreateUserClassContext("OperatorInfoWelcomeBox"));
            operatorInfoWelcomeBoxRule.Set(NBoxElement.MinWidthProperty, 264.0);
            operatorInfoWelcomeBoxRule.Set(NBoxElement.MaxWidthProperty, 264.0);
            operatorInfoWelcomeBoxRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.FromRGB(67, 67, 67)));
            operatorInfoWelcomeBoxRule.Set(NBoxElement.PaddingProperty, new NMargins(systemLargeSpacing, 27, systemLargeSpacing, systemLargeSpacing));
            operatorInfoWelcomeBoxRule.Set(NStackPanel.VerticalSpacingProperty, 10.0, true);

            // Matches only the first label that is a direct child of the welcome box, through
            // IsFirstChildState. Its 10 of bottom margin adds to the 10 of vertical spacing set on
            // the box, so the first line stands further apart from the rest.
            NThemeRule operatorInfoWelcomeBoxFirstLabelRule = GetRule(NLabel.NLabelSchema, IsFirstChildState, CreateChildOfUserClassContext("OperatorInfoWelcomeBox"));
            operatorInfoWelcomeBoxFirstLabelRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 10));

            NThemeRule operatorInfoTextBoxRule = GetRule(CTextBox.CTextBoxSchema, CreateUserClassContext("OperatorInfoTextBox"));
            operatorInfoTextBoxRule.Set(NBoxElement.MinWidthProperty, 238.0, true);
            operatorInfoTextBoxRule.Set(NBoxElement.MaxWidthProperty, 238.0, true);

            // The pair box centres its two parts as one unit and puts 15 between them.
            NThemeRule operatorInfoStackRule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("OperatorInfoStack"));
            operatorInfoStackRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            operatorInfoStackRule.Set(NPairBox.SpacingProperty, 15.0);

            NThemeRule operatorInfoStackSpacerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorInfoStackSpacer"));
            // Two spacer classes differ only in vertical gap, 9 for the normal one and 30 for the
            // large one, so a form can mark tight and loose groups by class name.
            operatorInfoStackSpacerRule.Set(NStackPanel.VerticalSpacingProperty, 9d);

            NThemeRule operatorInfoStackGreatSpacerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorInfoStackGreatSpacer"));
            operatorInfoStackGreatSpacerRule.Set(NStackPanel.VerticalSpacingProperty, systemLargeSpacing);

            NThemeRule optionStackRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorInfoOptionStack"));
            // Option stacks get 20 of bottom margin to part them from the next block, and their
            // items sit 10 apart.
            optionStackRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, systemMediumSpacing));
            optionStackRule.Set(NStackPanel.VerticalSpacingProperty, 10.0);

            NThemeRule contentStackRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("OperatorInfoContentStack"));
            // The content stack has margins of 15 on the left, top and bottom but none on the
            // right, and its columns are 30 apart.
            contentStackRule.Set(NWidget.MarginsProperty, new NMargins(15, 15, 0, 15));
            contentStackRule.Set(NStackPanel.HorizontalSpacingProperty, systemLargeSpacing);
        }

        /// <summary>
        /// Builds the operator top bar, that is the bar itself, the company logo, the operator
        /// picture and its hover look, and the more-options image. It then calls the bar content
        /// builder and the logout area builder.
        /// </summary>
        private void CreateOperatorBarStyles()
        {
            // Stores a horizontal gradient from the darkest to the dark theme grey in the
            // menuGradient field, where other theme code in this class can read it.
            menuGradient = new NLinearGradientFill(NAngle.Zero, new NColor[] { ThemeColors.DarkestGrey, ThemeColors.DarkGrey });

            NThemingContext operatorTopBarContext = CreateUserClassContext("OperatorTopBar");

            // Bound to NormalLookState, so these bar settings apply in the normal look. Its height
            // is 55 pixels turned into device-independent units by Px2Dip.
            NThemeRule operatorTopBarRule = GetRule(NDockPanel.NDockPanelSchema, NormalLookState, operatorTopBarContext);
            PreferredHeight(operatorTopBarRule, DipExtensions.Px2Dip(55));
            this.Background(operatorTopBarRule, NColor.White);
            this.Border(operatorTopBarRule, NBorder.CreateFilledBorder(ThemeColors.LighterGrey));
            // Only the top edge gets a 1-wide light grey line, which marks the top of the bar.
            this.BorderThickness(operatorTopBarRule, new NMargins(0, 1, 0, 0));

            NThemingContext operatorTopBarChildContext = CreateChildOfUserClassContext("OperatorTopBar");

            NThemingContext companyLogoContext = CreateUserClassContext("CompanyLogo");

            // The logo is fitted both ways inside at most 201 by 55 on white. With zero margins it
            // can fill the whole bar height.
            NThemeRule operatorLogoRule = GetRule(NImageBox.NImageBoxSchema, companyLogoContext);
            operatorLogoRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            operatorLogoRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            operatorLogoRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            operatorLogoRule.Set(NBoxElement.MaxHeightProperty, 55.0);
            operatorLogoRule.Set(NBoxElement.MaxWidthProperty, 201.0);
            operatorLogoRule.Set(NWidget.MarginsProperty, NMargins.Zero);

            NThemingContext operatorPictureContext = CreateUserClassContext("Operator.OperatorPicture");

            // The picture area is at least 98 wide, with 18 of left padding and 4 above and below,
            // and its items sit 9 apart.
            NThemeRule operatorPictureBoxRule = GetRule(NStackPanel.NStackPanelSchema, NormalLookState, operatorPictureContext);
            operatorPictureBoxRule.Set(NBoxElement.MinWidthProperty, 98.0);
            operatorPictureBoxRule.Set(NBoxElement.PaddingProperty, new NMargins(18, 4, 0, 4));
            operatorPictureBoxRule.Set(NStackPanel.HorizontalSpacingProperty, 9.0);

            // For the mouse-over state this rule sets only the background fill, so hovering tints
            // the picture area light grey.
            NThemeRule operaterPictureBoxInMouseOverStateRule = GetRule(NStackPanel.NStackPanelSchema, IsMouseOverState, operatorPictureContext);
            operaterPictureBoxInMouseOverStateRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

            NThemeRule operatorPictureImageRule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext("Operator.OperatorPicturePlaceholder"));
            operatorPictureImageRule.Set(NWidget.MarginsProperty, new NMargins(8));

            // The more-options image is matched through InParentContext on the MoreOptionsButton
            // class and gets a preferred height of 25.
            NThemeRule moreOptionsButtonImageRule = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateUserClassContext("Operator.MoreOptionsButton"));
            moreOptionsButtonImageRule.Set(NBoxElement.PreferredHeightProperty, 25.0);

            CreateOperatorBarContentStyles();
            CreateOperatorInfoAndLogoutStyles();
        }

        /// <summary>
        /// Styles the area on the right of the bar that holds the operator name and the logout
        /// button. Most rules here are scoped to children of the OperatorInfoAndLogout class, so
        /// the same widget types elsewhere are not affected.
        /// </summary>
        private void CreateOperatorInfoAndLogoutStyles()
        {
            NThemingContext operatorInfoAndLogOutContext = CreateUserClassContext("Operator.OperatorInfoAndLogout");

            NThemeRule operatorTopBarRule = this.GetRule(NDockPanel.NDockPanelSchema, operatorInfoAndLogOutContext);
            operatorTopBarRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);

            // The builder marks the context as a child of the OperatorInfoAndLogout user class.
            // The rules below use it to reach widgets placed directly in that area.
            NThemingContext operatorInfoAndLogOutChildContext = this.CreateContext(sb =>
            {
                sb.ChildOf();
                sb.UserClass("Operator.OperatorInfoAndLogout");
            });
            NThemingContext childOfStackPanelContext = this.CreateContext(sb =>
            {
                sb.ChildOf();
                sb.Type(NStackPanel.NStackPanelSchema);
            });

            // Labels in the logout area are dark, sit at the top left and have 10 of bottom
            // margin.
            NThemeRule operatorNameRule = GetRule(NLabel.NLabelSchema, InParentContext, operatorInfoAndLogOutChildContext);
            operatorNameRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 10));
            operatorNameRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkestGrey));
            operatorNameRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            operatorNameRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

            NThemeRule logoutStackRule = GetRule(NStackPanel.NStackPanelSchema, operatorInfoAndLogOutChildContext);
            logoutStackRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey));
            // A 1.5 line on the left edge only draws a vertical light grey divider between the
            // name and the logout stack.
            logoutStackRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1.5, 0, 0, 0));
            logoutStackRule.Set(NWidget.MarginsProperty, new NMargins(15, 10));
            logoutStackRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            logoutStackRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            logoutStackRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);

            // This label rule is built from both the stack panel child context and the logout area
            // child context. It aligns that text to the middle left and indents it by 15.
            NThemeRule logoutButtonImageRule = GetRule(NLabel.NLabelSchema, childOfStackPanelContext, operatorInfoAndLogOutChildContext);
            logoutButtonImageRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            logoutButtonImageRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            logoutButtonImageRule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleLeft);
            logoutButtonImageRule.Set(NWidget.MarginsProperty, new NMargins(15, 0, 0, 0));

            NThemeRule logoutButtonRule = GetRule(NButton.NButtonSchema, NormalLookState, operatorInfoAndLogOutChildContext);
            // The border is cleared first, and then the fill is made transparent and the thickness
            // set to zero, so the button shows no frame or box in its normal look. Equal minimum
            // and maximum values fix it at 46 wide by 56 high.
            this.ClearBorderAndBorderThickness(logoutButtonRule);
            logoutButtonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            logoutButtonRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
            logoutButtonRule.Set(NBoxElement.MinHeightProperty, 56.0);
            logoutButtonRule.Set(NBoxElement.MaxHeightProperty, 56.0);
            logoutButtonRule.Set(NBoxElement.MinWidthProperty, 46.0);
            logoutButtonRule.Set(NBoxElement.MaxWidthProperty, 46.0);

            // Only the fill changes on hover, so the button gets a light grey tile of the same
            // fixed size.
            NThemeRule isMouseOverStateLogoutButtonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, operatorInfoAndLogOutChildContext);
            isMouseOverStateLogoutButtonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

        }

        /// <summary>
        /// Styles the bar content strip, which is white, has no margins and sits on the right, and
        /// the round picture holder inside it. It then calls the login info builder.
        /// </summary>
        private void CreateOperatorBarContentStyles()
        {
            NThemingContext operatorBarContentContext = CreateUserClassContext("Operator.OperatorBarContent");

            NThemeRule operatorBarContentRule = GetRule(NStackPanel.NStackPanelSchema, operatorBarContentContext);
            operatorBarContentRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            operatorBarContentRule.Set(NWidget.MarginsProperty, NMargins.Zero);
            operatorBarContentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);

            NThemingContext operatorBarContentChildContext = this.CreateContext(sb =>
            {
                sb.ChildOf();
                sb.UserClass("Operator.OperatorBarContent");
            });

            NThemeRule movePictureRule = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, InParentContext, operatorBarContentChildContext);
            // The picture holder is fixed at 45 by 45 with corner radii of 45 / 2 = 22.5. Half of
            // each side rounds it into a circle.
            double size = 45;
            NBorder border = new NBorder();
            border.SetRadiuses(size / 2);
            movePictureRule.Set(NBoxElement.BorderProperty, border);
            movePictureRule.Set(NBoxElement.MinWidthProperty, size);
            movePictureRule.Set(NBoxElement.MinHeightProperty, size);
            movePictureRule.Set(NBoxElement.MaxWidthProperty, size);
            movePictureRule.Set(NBoxElement.MaxHeightProperty, size);
            movePictureRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

            // The enrollment indicator container is centred vertically and given a new default
            // NBorder in place of whatever border it would otherwise get.
            NThemeRule enrollmentIndicatorContainerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("Operator.EnrollmentIndicatorContainer"));
            enrollmentIndicatorContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
            enrollmentIndicatorContainerRule.Set(NBoxElement.BorderProperty, new NBorder());

            CreateOpeartorBarLoginInfoStyles();
        }

        /// <summary>
        /// Styles the login info block beside the picture, which is at the top, fitted across and
        /// indented 9 from the left. Its child labels are grey, and the operator name label is dark
        /// and truncated.
        /// </summary>
        private void CreateOpeartorBarLoginInfoStyles()
        {
            NThemingContext loginInfoContext = CreateUserClassContext("Operator.LoginInfo");

            NThemeRule loginInfoRule = GetRule(NStackPanel.NStackPanelSchema, loginInfoContext);
            loginInfoRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            loginInfoRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            loginInfoRule.Set(NWidget.MarginsProperty, new NMargins(9, 0, 0, 0));

            // Child labels of the LoginInfo class are matched through InParentContext and drawn in
            // the theme grey.
            NThemeRule labelInLoginInfoContetRule = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfUserClassContext("Operator.LoginInfo"));
            labelInLoginInfoContetRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));

            NThemeRule operatorNameRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("Operator.OperatorName"));
            // Ellipsis cuts a long operator name with an ellipsis instead of wrapping it onto more
            // lines.
            operatorNameRule.Set(NLabel.TextWrapModeProperty, ENTextWrapMode.Ellipsis);
            operatorNameRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkestGrey));

        }

        /// <summary>
        /// Virtual hook for the options part of the theme, which hands off to
        /// CreateOptionsThemeStyles, so a subclass can change or extend it.
        /// </summary>
        protected virtual void CreateOptionsTheme()
        {
            CreateOptionsThemeStyles();
        }

        #endregion Private methods
    }
}
