/*
 * Builds the theme rules for the tenant detail and tenant list detail screens and groups the video
 * style builders into one entry point. Each block gets a rule for one element schema and one user
 * class string, then sets layout properties on its style, so only elements carrying that exact
 * class string are affected. Most sizes are built from SystemLargeSpacing, SystemXLargeSpacing and
 * SmallFontSize, so they scale together when those theme values change. The methods share no state
 * beyond the rules they register on the theme.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
   public partial class DefaultTheme2 : NWindows8Theme
   {
      #region Private Members
      /// <summary>
      /// Registers box, offset and container rules for tenant detail parts. Setting MinWidth and
      /// MaxWidth to the same value fixes a width, so columns built from these classes line up
      /// whatever their content.
      /// </summary>
      private void CreateTenantDetailStyles()
      {
         NThemeRule boxElementDetailDockRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantListDetailDock"));
         NThemeStyle boxElementDetailDockStyle = boxElementDetailDockRule;
         // NMargins takes left, top, right, bottom, so this gives large spacing at the sides and
         // SmallFontSize above and below.
         boxElementDetailDockStyle.Set(NWidget.MarginsProperty, new NMargins(SystemLargeSpacing, SmallFontSize, SystemLargeSpacing, SmallFontSize));
         boxElementDetailDockStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
         // Equal min and max heights pin the dock row to exactly 48, whatever its content wants.
         boxElementDetailDockStyle.Set(NBoxElement.MinHeightProperty, 48.0);
         boxElementDetailDockStyle.Set(NBoxElement.MaxHeightProperty, 48.0);

         NThemeRule boxElementDetailPinRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailPinWidth"));
         NThemeStyle boxElementDetailPinStyle = boxElementDetailPinRule;
         boxElementDetailPinStyle.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing + SmallFontSize);
         boxElementDetailPinStyle.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing + SmallFontSize);

         NThemeRule boxElementDetailPhoneRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailPhoneNumberWidth"));
         NThemeStyle boxElementDetailPhoneStyle = boxElementDetailPhoneRule;
         // The width is 25/3 of SystemLargeSpacing. For example, a spacing of 12 gives 25 * 12 / 3
         // = 100 for both min and max.
         boxElementDetailPhoneStyle.Set(NBoxElement.MinWidthProperty, 25 * SystemLargeSpacing / 3);
         boxElementDetailPhoneStyle.Set(NBoxElement.MaxWidthProperty, 25 * SystemLargeSpacing / 3);

         // User class keys are matched as literal strings, so elements must use this key exactly
         // as it is spelled here.
         NThemeRule boxElementDetailDateRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailDateWitdh"));
         NThemeStyle boxElementDetailDateStyle = boxElementDetailDateRule;
         // The date column gets two extra-large spacings plus one small font size, so it is wider
         // than the pin column by one SystemXLargeSpacing.
         boxElementDetailDateStyle.Set(NBoxElement.MinWidthProperty, 2 * SystemXLargeSpacing + SmallFontSize);
         boxElementDetailDateStyle.Set(NBoxElement.MaxWidthProperty, 2 * SystemXLargeSpacing + SmallFontSize);

         NThemeRule boxElementDetailEnumListRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailEnumListWidth"));
         NThemeStyle boxElementDetailEnumListStyle = boxElementDetailEnumListRule;
         // The width is 35/6 of SystemLargeSpacing. A spacing of 12 gives 35 * 12 / 6 = 70.
         boxElementDetailEnumListStyle.Set(NBoxElement.MinWidthProperty, 35 * SystemLargeSpacing / 6);
         boxElementDetailEnumListStyle.Set(NBoxElement.MaxWidthProperty, 35 * SystemLargeSpacing / 6);

         var boxElementDetailSectionLabelRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailSectionLabel"));
         var boxElementDetailSectionLabelStyle = boxElementDetailSectionLabelRule;
         // Only bottom padding is set, which separates a section label from the content below it.
         boxElementDetailSectionLabelStyle.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, SmallFontSize));


         NThemeRule boxElementDetailColumnRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailColumnWidth"));
         NThemeStyle boxElementDetailColumnStyle = boxElementDetailColumnRule;
         // Fixed column width of six extra-large spacings plus half a SmallFontSize. With 40 and
         // 10 that is 6 * 40 + 5 = 245.
         boxElementDetailColumnStyle.Set(NBoxElement.MinWidthProperty, 6 * SystemXLargeSpacing + SmallFontSize / 2);
         boxElementDetailColumnStyle.Set(NBoxElement.MaxWidthProperty, 6 * SystemXLargeSpacing + SmallFontSize / 2);

         NThemeRule boxElementDetailActionBarRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailActionBar"));
         NThemeStyle boxElementDetailActionBarStyle = boxElementDetailActionBarRule;
         // The right padding is 5/6 of the left padding. Top and bottom padding use SmallFontSize.
         boxElementDetailActionBarStyle.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SmallFontSize, 5 * SystemLargeSpacing / 6, SmallFontSize));

         NThemeRule boxElementDetailLeftOffsetRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailLeftOffset"));
         NThemeStyle boxElementDetailLeftOffsetStyle = boxElementDetailLeftOffsetRule;
         // Pads only the left and top edges, each by half of SystemLargeSpacing.
         boxElementDetailLeftOffsetStyle.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing / 2, SystemLargeSpacing / 2, 0, 0));

         // This rule and the next three set top padding only, as 4/3, 5/3 and 1/2 of
         // SystemLargeSpacing and half of SmallFontSize. They give stacked content different
         // vertical offsets without changing its horizontal position.
         NThemeRule boxElementDetailTopFortyRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailTop40Offset"));
         NThemeStyle boxElementDetailTopFortyStyle = boxElementDetailTopFortyRule;
         boxElementDetailTopFortyStyle.Set(NBoxElement.PaddingProperty, new NMargins(0, 4 * SystemLargeSpacing / 3, 0, 0));

         NThemeRule boxElementDetailTopFiftyRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailTop50Offset"));
         NThemeStyle boxElementDetailTopFiftyStyle = boxElementDetailTopFiftyRule;
         boxElementDetailTopFiftyStyle.Set(NBoxElement.PaddingProperty, new NMargins(0, 5 * SystemLargeSpacing / 3, 0, 0));

         NThemeRule boxElementDetailTopFifteenRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailTop15Offset"));
         NThemeStyle boxElementDetailTopFifteenStyle = boxElementDetailTopFifteenRule;
         boxElementDetailTopFifteenStyle.Set(NBoxElement.PaddingProperty, new NMargins(0, SystemLargeSpacing / 2, 0, 0));

         NThemeRule boxElementDetailTopFiveRule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("TenantDetailTop05Offset"));
         NThemeStyle boxElementDetailTopFiveStyle = boxElementDetailTopFiveRule;
         boxElementDetailTopFiveStyle.Set(NBoxElement.PaddingProperty, new NMargins(0, SmallFontSize / 2, 0, 0));

         NThemeRule stackPanelDetailSecondRowRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TenantDetailSecondRowContainer"));
         NThemeStyle stackPanelDetailSecondRowStyle = stackPanelDetailSecondRowRule;
         // Uses helper calls on the theme instead of Set. The second row gets large-spacing
         // padding on all four sides and a bottom-only margin that separates it from what follows.
         this.Padding(stackPanelDetailSecondRowStyle, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing));
         this.Margins(stackPanelDetailSecondRowStyle, new NMargins(0, 0, 0, SystemLargeSpacing));
      }

      /// <summary>
      /// Registers rules for the list detail panel, its sections, and the combo box, numeric
      /// up-down and pair box controls inside it.
      /// </summary>
      private void CreateTenantListDetailStyles()
      {
         NThemeRule standardRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TenantListDetail"));
         NThemeStyle standardRuleStyle = standardRule;
         // Horizontal spacing is 5/6 of SystemXLargeSpacing. For example, 48 - 48 / 6 = 40.
         standardRuleStyle.Set(NStackPanel.HorizontalSpacingProperty, SystemXLargeSpacing - SystemXLargeSpacing / 6);
         standardRuleStyle.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fill);
         standardRuleStyle.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);

         NThemeRule sectionRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TenantListDetailSection"));
         NThemeStyle sectionRuleStyle = sectionRule;
         sectionRuleStyle.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);
         // Left padding is SystemLargeSpacing minus 4, and top padding is 1.5 times SmallFontSize,
         // so a font size of 10 gives 15.
         sectionRuleStyle.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing - 4, SmallFontSize + SmallFontSize / 2, 0, 0));

         NThemeRule comboBoxRule = GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("TenantListDetailComboBox"));
         NThemeStyle comboBoxStyle = comboBoxRule;
         comboBoxStyle.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
         // Equal min and max widths fix the combo box at two SmallFontSize plus four
         // SystemXLargeSpacing, and it is aligned to the left of its slot.
         comboBoxStyle.Set(NBoxElement.MinWidthProperty, 2 * SmallFontSize + 4 * SystemXLargeSpacing);
         comboBoxStyle.Set(NBoxElement.MaxWidthProperty, 2 * SmallFontSize + 4 * SystemXLargeSpacing);

         NThemeRule NumericUpDownRule = GetRule(CNumericUpDown.CNumericUpDownSchema, CreateUserClassContext("TenantListDetailNumericUpDown"));
         NThemeStyle NumericUpDownStyle = NumericUpDownRule;
         NumericUpDownStyle.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
         // The numeric up-down is fixed at one SystemXLargeSpacing wide.
         NumericUpDownStyle.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
         NumericUpDownStyle.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);

         NThemeRule pairBoxRule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("TenantListDetailPairBox"));
         NThemeStyle pairBoxStyle = pairBoxRule;
         // Puts a fixed 5.0 gap between the two parts of the pair box. This value does not follow
         // the theme's spacing constants.
         pairBoxStyle.Set(NPairBox.SpacingProperty, 5.0, true);
      }



      /// <summary>
      /// Builds the video styles by calling the header, sidebar, content, preset and timeline
      /// builders in that order. A subclass can override it to change which builders run.
      /// </summary>
      protected virtual void CreateVideoTheme()
      {
         CreateVideoHeaderStyles();
         CreateVideoSideBarStyles();
         CreateVideoContentStyles();
         CreateVideoPresetStyles();
         CreateVideoTimelineStyles();
      }
      #endregion
   }
}
