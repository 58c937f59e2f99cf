/*
 * Builds the theme rules for the camera view, the cardholder screens and the additional-info
 * label. Each rule is fetched by widget schema plus user-class contexts or states, then given
 * layout, border, fill and font values. CreateCardHolderTheme runs six style builders in a fixed
 * order, and CreateCardHolderStyles ends by calling the header builder. A single local rule
 * variable is reassigned throughout, so each Set call applies to the most recently fetched rule.
 * Widgets pick these styles up by carrying the user class named in each context string.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    #region DefaultTheme2

    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Camera window related stuff
        protected virtual void CreateCameraTheme()
        {
            // The camera container's top padding is one less than SecondaryButtonSize. With a size
            // of 30, the panel would get 29 units of top padding and none on the other sides.
            NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema,
                                   CreateUserClassContext("CameraContainer"));
            Padding(rule, new NMargins(0, SecondaryButtonSize - 1, 0, 0));

            rule = GetRule(NStackPanel.NStackPanelSchema,
                                    CreateUserClassContext("CameraRoundedPanel"));
            // The rounded panel is centered horizontally and gets a one-unit border in the darkest
            // grey.
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            Border(rule, ThemeColors.DarkestGrey);
            BorderThickness(rule, new NMargins(1));

            // Equal min and max values pin the camera image box to exactly 300 wide by 250 high,
            // whatever image it holds. The black fill shows wherever the image does not cover the
            // box.
            rule = GetRule(NImageBox.NImageBoxSchema,
                                   CreateUserClassContext("CameraRoundedPanel"));
            rule.Set(NBoxElement.MinHeightProperty, 250d);
            rule.Set(NBoxElement.MinWidthProperty, 300d);
            rule.Set(NBoxElement.MaxHeightProperty, 250d);
            rule.Set(NBoxElement.MaxWidthProperty, 300d);
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Black));
            Border(rule, ThemeColors.DarkestGrey);
            BorderThickness(rule, new NMargins(1));

            // The placeholder panel takes the same fixed 300 by 250 footprint as the camera image
            // box, so swapping one for the other keeps the layout steady. Its transparent fill
            // lets the parent's background show through.
            rule = GetRule(NStackPanel.NStackPanelSchema,
                                   CreateUserClassContext("PlaceHolder"));
            rule.Set(NBoxElement.MinHeightProperty, 250d);
            rule.Set(NBoxElement.MinWidthProperty, 300d);
            rule.Set(NBoxElement.MaxHeightProperty, 250d);
            rule.Set(NBoxElement.MaxWidthProperty, 300d);
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));

            // Icon glyphs inside the placeholder use the icons font at size 72, bold.
            DefaultIconsFont(rule, 72, ENFontStyle.Bold, false);
            Border(rule, ThemeColors.DarkestGrey);
            BorderThickness(rule, new NMargins(1));

            // This matches an image box reached through two InParentContext steps from a
            // PlaceHolder-classed element. It gets a preferred height of 100 inside the 250-high
            // placeholder.
            rule = GetRule(NImageBox.NImageBoxSchema, InParentContext, InParentContext,
                                           CreateUserClassContext("PlaceHolder"));
            rule.Set(NBoxElement.PreferredHeightProperty, 100d, true);

            // Square secondary buttons take SecondaryButtonSize as both preferred width and
            // height, with 2 units of padding.
            rule = GetRule(CFSSecondaryButton.CFSSecondaryButtonSchema,
                                    CreateUserClassContext("SquareButton"));
            Padding(rule, new NMargins(2));
            PreferredSize(rule, SecondaryButtonSize, SecondaryButtonSize);

            // The hover rule repeats the 2-unit padding, so a mouse-over rule cannot leave the
            // button with different inner spacing than the normal rule.
            rule = GetRule(CFSSecondaryButton.CFSSecondaryButtonSchema,
                                    IsMouseOverState,
                                    CreateUserClassContext("SquareButton"));
            Padding(rule, new NMargins(2));


        }
        #endregion

        #region Cardholder window related stuff
        protected virtual void CreateCardHolderTheme()
        {
            // These builders run in a fixed order, ending with the item view holder styles.
            this.CreateCardHolderStyles();
            this.CreateCardHolderCsvStyle();
            this.CreateCompletedPageStyle();
            this.CreateCardHolderHIDStyle();

            this.CreateCardHolderProgressStyle();

            this.CreateCardholderItemViewHolderStyle();
        }

        private void CreateCardholderItemViewHolderStyle()
        {
            // The item view holder fills its slot on both axes. Its children are spaced 10
            // converted units apart, with padding of 15 horizontally and 8 vertically, both passed
            // through Px2Dip.
            NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema,
                       CreateUserClassContext("CardholderItemViewHolder"));
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            rule.Set(NStackPanel.HorizontalSpacingProperty, 10.Px2Dip());
            rule.Set(NBoxElement.PaddingProperty, new NMargins(15.Px2Dip(), 8.Px2Dip()));

            rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red), true);
            rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(2), true);





            // Check boxes directly under the item view holder get a 3-unit top margin and no other
            // margin.
            rule = GetRule(NCheckBox.NCheckBoxSchema, CreateChildOfUserClassContext("CardholderItemViewHolder"));
            rule.Set(NWidget.MarginsProperty, new NMargins(0, 3, 0, 0));

            // Labels under the item view holder draw white text centered on both axes.
            rule = GetRule(NLabel.NLabelSchema, CreateChildOfUserClassContext("CardholderItemViewHolder"));
            rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red), true);
            rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(2), true);
            rule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
            rule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);

            // Nested stack panels fill vertically but align left, with a 5-unit top margin.
            rule = GetRule(NStackPanel.NStackPanelSchema,
                     CreateChildOfUserClassContext("CardholderItemViewHolder"));
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            rule.Set(NWidget.MarginsProperty, new NMargins(0, 5, 0, 0), true);
            rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red), true);
            rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(2), true);
        }

        #region Progress style

        private void CreateCardHolderProgressStyle()
        {
        }

        #endregion

        #region Styles

        private void CreateCardHolderStyles()
        {
            NThemingContext context = CreateUserClassContext("CardHolder");

            NBorder imageBorder = NBorder.CreateFilledBorder(ThemeColors.Grey);
            imageBorder.SetRadiuses(5);

            // The signature image box has a grey border rounded to radius 5 and a white
            // background. Its height is held at 125 through the preferred and max values, and its
            // width is pinned to 300 through the min and max values.
            NThemeRule rule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext("SignatureImageBox"));
            rule.Set(NBoxElement.BorderProperty, imageBorder);
            rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            rule.Set(NBoxElement.PreferredHeightProperty, 125d);
            rule.Set(NBoxElement.MaxHeightProperty, 125d);
            rule.Set(NBoxElement.MaxWidthProperty, 300d);
            rule.Set(NBoxElement.MinWidthProperty, 300d);

            //Cardholder photo level
            rule = GetRule(NStackPanel.NStackPanelSchema,
                                   CreateUserClassContext("BadgeContentPanel"));
            // The badge panel sits in the bottom-right of its slot, with 15 units of left padding
            // only.
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);

            rule.Set(NBoxElement.PaddingProperty, new NMargins(15.0, 0, 0, 0));

            //Cardholder Barcode description         
            rule = GetRule(NLabel.NLabelSchema,
                                  CreateUserClassContext("BarcodeDescriptionLabel"));
            // The barcode description label is pinned to a width of 300, the same value used for
            // the signature and camera image boxes. Its text is grey on the lightest grey
            // background.
            rule.Set(NBoxElement.MaxWidthProperty, 300d);
            rule.Set(NBoxElement.MinWidthProperty, 300d);
            rule.Set(NBoxElement.PaddingProperty, new NMargins(5, 0));
            rule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

            RoundedBorder(rule, ThemeColors.Grey, 6, 5, false);

            BorderThickness(rule, new NMargins(1));

            // Header styles are added after the cardholder body styles.
            CreateCardHolderHeaderStyles();
        }

        void CreateCardHolderHeaderStyles()
        {
            // Create context for the cardholder header
            NThemingContext headerContext = CreateUserClassContext("HeaderContainer");

            // The converted value is cast to int, dropping any fraction. If Px2Dip turned 50 into
            // 62.5, the minimum height would be 62.
            int defaultHeaderHeight = (int)((int)50).Px2Dip();

            // Set the stack panel styles
            NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema, headerContext);
            // The header stack panel is padded 25 on the left and right and aligned right.
            Padding(rule, new NMargins(25, 0, 25, 0));
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
            rule.Set(NBoxElement.MinHeightProperty, (double)defaultHeaderHeight);


            // header dock panel
            rule = GetRule(NDockPanel.NDockPanelSchema,
                CreateUserClassContext("HeaderContainer")
                );
            // The header dock panel is aligned to the top right. Its top and bottom padding equal
            // SmallFontSize, so it grows with that setting, while its left and right padding are
            // fixed at 18 and 25.
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            Padding(rule,
                new NMargins(18, SmallFontSize, 25, SmallFontSize)
                );



            // Set the placement of buttons inside the header panel
            rule = GetRule(NButtonBase.NButtonBaseSchema, CreateChildOfUserClassContext("HeaderContainer"));
            // Any button nested under the header container is centered vertically.
            VerticalPlacementCenter(rule);

            //Header label width
            rule = GetRule(NLabel.NLabelSchema,
                                    CreateUserClassContext("CardholderValidLabel"));
            // The valid-date label is kept at least 100 wide.
            rule.Set(NBoxElement.MinWidthProperty, 100d);


            // The table rules below only apply when the form carries the user state named here.
            // Each context steps outward from the cell through the row and the table section to
            // the form.
            NThemingState CardHolderHeaderRightPanelTableState = CreateUserClassState("CardHolder-HeaderRightPanelTable");
            NThemingContext CTableFormContext = CreateChildOfTypeContext(CTableForm.CTableFormSchema);
            NThemingContext CTableSectionContext = CreateChildOfTypeContext(CTableSection.CTableSectionSchema);
            NThemingContext CTableHeadeContext = CreateChildOfTypeContext(CTableHeader.CTableHeaderSchema);
            NThemingContext CTableBodyContext = CreateChildOfTypeContext(CTableBody.CTableBodySchema);
            NThemingContext CTableFooterContext = CreateChildOfTypeContext(CTableFooter.CTableFooterSchema);
            NThemingContext CTableRowContext = CreateChildOfTypeContext(CTableRow.CTableRowSchema);
            NThemingContext CTableCellContext = CreateChildOfTypeContext(CTableCell.CTableCellSchema);

            // Header cells get no top padding and 5 on the other sides.
            rule = GetRule(CTableCell.CTableCellSchema, 
                        NormalLookState, CTableRowContext, CTableHeadeContext, CTableFormContext, CardHolderHeaderRightPanelTableState);
            Padding(rule, new NMargins(5, 0, 5, 5));
            // Footer cells get 5 units of padding on all sides.
            rule = GetRule(CTableCell.CTableCellSchema,
                        NormalLookState, CTableRowContext, CTableFooterContext, CTableFormContext, CardHolderHeaderRightPanelTableState);
            Padding(rule, new NMargins(5, 5, 5, 5));
            // Body cells also get 5 on all sides. This rule adds an InParentContext step between
            // the body section and the form.
            rule = GetRule(CTableCell.CTableCellSchema,
                        NormalLookState, CTableRowContext, CTableBodyContext, InParentContext, CTableFormContext, CardHolderHeaderRightPanelTableState);
            Padding(rule, new NMargins(5, 5, 5, 5));
        }


        #endregion

        #endregion

        #region AdditionalInfoControl ( See AdditionalInfoControl class for further information)

        /// <summary>
        /// Additional-info styling is delegated to a single private builder.
        /// </summary>
        protected virtual void CreateAdditionalInfoTheme()
        {
            CreateAdditionalInfoStyle();
        }

        private void CreateAdditionalInfoStyle()
        {
            // The bold additional-info label gets a top margin equal to SmallFontSize, left 3,
            // bottom 5 and right 0. Its width is capped at 365.
            NThemeRule rule = GetRule(NLabel.NLabelSchema,
                CreateUserClassContext("AdditionnalInfoTextBold"));
            rule.Set(NWidget.MarginsProperty,
                new NMargins(3, SmallFontSize, 0, 5));
            rule.Set(NBoxElement.MaxWidthProperty, 365d);
        }

        #endregion
    }

    #endregion

}
