/*
 * Registers theme rules for an enrollment status layout, a round enrollment notice button and
 * error highlighting of input controls and error windows. Each method builds selector contexts
 * from user class names, child or descendant relations and interaction states, gets the matching
 * rule through GetRule and sets property values on it. Widgets pick up these styles only when they
 * carry the user class names used here, such as "EnrollmentStatusColumn", "ControlError" or
 * "WindowError".
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI;

public partial class DefaultTheme2 : NWindows8Theme
{
   #region Enrollment Status
   /// <summary>
   /// Column padding depends on position, with NMargins read as left, top, right, bottom. A middle
   /// column gets 5 left and 0 right. The first column gets 30 left, and the last gets 0 left and
   /// 30 right. So a row of columns has 30 of outer space on each end, and the top 27 and bottom 10
   /// stay the same for every column.
   /// </summary>
   private void CreateEnrollmentStatusStyles()
   {
      NThemingContext userClassContext1 = CreateUserClassContext("EnrollmentStatusColumn");
      NThemeRule rule1 = GetRule(CTableForm.CTableFormSchema, NormalLookState, userClassContext1);
      NThemeRule rule2 = GetRule(CTableForm.CTableFormSchema, IsFirstChildState, userClassContext1);
      NThemeRule rule3 = GetRule(CTableForm.CTableFormSchema, IsLastChildState, userClassContext1);
      // Only the normal-look rule sets the 360 minimum width, while the first-child and last-child
      // rules change padding alone.
      rule1.Set(NBoxElement.MinWidthProperty, 360d);
      rule1.Set(NBoxElement.PaddingProperty, new NMargins(5, 27, 0, 10));
      rule2.Set(NBoxElement.PaddingProperty, new NMargins(30, 27, 0, 10));
      rule3.Set(NBoxElement.PaddingProperty, new NMargins(0, 27, 30, 10));
      // Title labels are at least 195 wide and right-aligned, so that each title ends next to its
      // value label.
      NThemeRule rule4 = GetRule(NLabel.NLabelSchema, NormalLookState, CreateUserClassContext("EnrollmentStatusTitle"));
      rule4.Set(NBoxElement.MinWidthProperty, 195d, true);
      rule4.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleRight, true);
      NThemeRule rule5 = GetRule(NLabel.NLabelSchema, NormalLookState, CreateUserClassContext("EnrollmentStatusValue"));
      // Equal minimum and maximum widths fix value labels at exactly 180. Longer values get no
      // more room.
      rule5.Set(NBoxElement.MinWidthProperty, 180d, true);
      rule5.Set(NBoxElement.MaxWidthProperty, 180d, true);
      rule5.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleLeft, true);
      // Titles are bold and values are regular grey at the same H4 size, so the two columns differ
      // only by weight and colour.
      DefaultFont(rule4, H4Size, ENFontStyle.Bold, false);
      TextFill(rule5, ThemeColors.Grey);
      DefaultFont(rule5, H4Size, ENFontStyle.Regular, false);
      NThemeRule rule6 = GetRule(NStackPanel.NStackPanelSchema, NormalLookState, CreateUserClassContext("EnrollmentStatusActionBar"));
      rule6.Set(NBoxElement.PaddingProperty, new NMargins(24, 10));
      rule6.Set(NStackPanel.HorizontalSpacingProperty, 10d);
   }

   /// <summary>
   /// The notice button is a stack panel fixed at 65 by 30. Its corner radius of 15 is half the 30
   /// height, which turns the short ends into full semicircles and gives a pill shape.
   /// </summary>
   private void CreateEnrollmentIndicatorStyles()
   {
      NFont normalFont = CreateDefaultFont(H1Size, ENFontStyle.Regular);
      NThemeRule rule1 = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EnrollmentNoticeButton"));
      NThemeRule rule2 = GetRule(NStackPanel.NStackPanelSchema, IsMouseOverState, CreateUserClassContext("EnrollmentNoticeButton"));
      rule1.Set(NBoxElement.MinWidthProperty, 65d, true);
      rule1.Set(NBoxElement.MinHeightProperty, 30d, true);
      rule1.Set(NBoxElement.MaxWidthProperty, 65.0, true);
      rule1.Set(NBoxElement.MaxHeightProperty, 30d, true);
      rule1.Set(NWidget.MarginsProperty, NMargins.Zero, true);
      rule1.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
      Background(rule1, ThemeColors.Primary);
      // On hover the background switches from Primary to PrimaryDark, while the border and size
      // from rule1 stay as they are.
      Background(rule2, ThemeColors.PrimaryDark);
      NBorder border = new NBorder();
      border.SetRadiuses(15);
      rule1.Set(NBoxElement.BorderProperty, border, true);
      // Labels inside the button get white text, a large H1 regular font and no margins or
      // padding, so the text uses the full 30-high box.
      NThemeRule rule3 = GetRule(NLabel.NLabelSchema, CreateChildOfUserClassContext("EnrollmentNoticeButton"));
      rule3.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 0), true);
      rule3.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, 0), true);
      rule3.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
      rule3.Set(NBoxElement.FontProperty, normalFont, true);
      // This rule matches labels in the button while the button is hovered, and it sets the same
      // font again so the font stays the same during hover.
      NThemeRule rule4 = GetRule(NLabel.NLabelSchema, CreateChildOfUserClassContext("EnrollmentNoticeButton"), IsMouseOverState, CreateUserClassContext("EnrollmentNoticeButton"));
      rule4.Set(NBoxElement.FontProperty, normalFont, true);
      NThemeRule rule5 = GetRule(NImageBox.NImageBoxSchema, CreateChildOfUserClassContext("EnrollmentNoticeButton"));
      // The icon image is held at 30 by 30, matching the button height, and has no margins.
      double iconSize = 30;
      rule5.Set(NBoxElement.MinWidthProperty, iconSize);
      rule5.Set(NBoxElement.MaxWidthProperty, iconSize);
      rule5.Set(NBoxElement.MinHeightProperty, iconSize);
      rule5.Set(NBoxElement.MaxHeightProperty, iconSize);
      rule5.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 0));
   }
   #endregion
   
   /// <summary>
   /// Rules on the "ControlError" class turn borders, text and required-background fills red on the
   /// supported input controls. "WidgetError" makes labels red, and "WindowError" lays out the
   /// error window content.
   /// </summary>
   protected virtual void CreateErrorTheme()
   {
      NThemeRule rule1 = GetRule(CErrorSummaryLabel.ErrorSummaryLabelSchema);
      TextFill(rule1, NColor.Red);
      NThemingContext userClassContext1 = CreateUserClassContext("ControlError");
      NThemeRule rule2 = GetRule(NTextBox.NTextBoxSchema, userClassContext1);
      RoundedBorder(rule2, NColor.Red, 5, 5, false);
      NThemeRule rule3 = GetRule(NDateTimeBox.NDateTimeBoxSchema, userClassContext1);
      RoundedBorder(rule3, NColor.Red, 5, 5, false);
      // This state matches a widget that has keyboard focus but is neither under the mouse nor
      // pressed. It limits the section-button label colours below to the focused, idle case.
      NThemingState state1 = CreateState((NSelectorBuilder sb) =>
      {
         sb.ValueEquals(NKeyboard.IsFocusedPropertyEx, true);
         sb.ValueEquals(NMouse.IsOverPropertyEx, false);
         sb.ValueEquals(NButtonBase.IsPressedProperty, false);
      });
      NThemeRule rule4 = GetRule(CSectionButton.CSectionButtonSchema, userClassContext1);
      RoundedBorder(rule4, NColor.Red, 5, 5, false);
      // Any widget that is a child of a secondary button with the error class gets red text.
      rule4 = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), userClassContext1);
      rule4.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Red), true);
      // The red filled border with radius 5 is set separately for the active, normal, hovered,
      // hovered-active and hovered-focused section-button states.
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, ActiveState, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, NormalState, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      // In a focused, idle section button, the label is red in the normal state and white in the
      // active state.
      rule4 = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), NormalState, state1, userClassContext1);
      rule4.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Red), true);
      rule4 = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), ActiveState, state1, userClassContext1);
      rule4.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, ActiveState, state1, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, ActiveState, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      rule4 = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, IsFocusedState, userClassContext1);
      rule4.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
      // Masked text boxes get a rounded red border as well as a red required background.
      NThemeRule rule5 = GetRule(CMaskedTextBox.CMaskedTextBoxSchema, userClassContext1);
      RoundedBorder(rule5, NColor.Red, 5, 5, false);
      rule5.Set(CMaskedTextBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red));
      NThemeRule rule6 = GetRule(CComboBox.CComboBoxSchema, userClassContext1);
      RoundedBorder(rule6, NColor.Red, 5, 5, false);
      NThemeRule rule7 = GetRule(CTextBox.CTextBoxSchema, userClassContext1);
      // Each custom input type has its own RequiredBackgroundFillProperty, so the red fill is set
      // once for each control type.
      rule7.Set(CTextBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red), true);
      NThemeRule rule8 = GetRule(CComboBox.CComboBoxSchema, userClassContext1);
      rule8.Set(CComboBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red), true);
      NThemeRule rule9 = GetRule(CMaskedTextBox.CMaskedTextBoxSchema, userClassContext1);
      rule9.Set(CMaskedTextBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red), true);
      NThemeRule rule10 = GetRule(CDateTimeBox.CDateTimeBoxSchema, userClassContext1);
      rule10.Set(CDateTimeBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red), true);
      NThemeRule rule11 = GetRule(CErrorMessageLabel.CErrorMessageLabelSchema);
      TextFill(rule11, NColor.Red, true);
      NThemeRule rule12 = GetRule(NCheckBox.NCheckBoxSchema, userClassContext1);
      // A checkbox label turns red both when checked and when unchecked, so the error shows in
      // either state.
      NThemeRule rule13 = GetRule(NLabel.NLabelSchema, InCheckBoxContext, CheckedState, userClassContext1);
      TextFill(rule13, NColor.Red);
      NThemeRule rule14 = GetRule(NLabel.NLabelSchema, InCheckBoxContext, UncheckedState, userClassContext1);
      TextFill(rule14, NColor.Red);

      NThemeRule rule15 = GetRule(CNumericUpDown.CNumericUpDownSchema, userClassContext1);
      RoundedBorder(rule15, NColor.Red, 5, 5, false);
      NThemingContext userClassContext2 = CreateUserClassContext("WidgetError");
      NThemeRule rule16 = GetRule(NLabel.NLabelSchema, userClassContext2);
      TextFill(rule16, NColor.Red, true);
      // The error window stack panel gets system medium vertical spacing and 40 padding on all
      // four sides.
      NThemeRule rule17 = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("WindowError"));
      rule17.Set(NStackPanel.VerticalSpacingProperty, SystemMediumSpacing);
      Padding(rule17, new NMargins(40));
      // Secondary buttons anywhere inside the error window are placed against the left edge.
      NThemeRule rule18 = GetRule(CSecondaryButton.CSecondaryButtonSchema, CreateDescendantOfUserClassContext("WindowError"));
      rule18.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
      NThemeRule rule19 = GetRule(NScrollContent.NScrollContentSchema, CreateDescendantOfUserClassContext("WindowError"));
      rule19.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
      // Labels inside scroll content in the error window do not wrap and fill the available width,
      // so each line of text stays on one line.
      NThemeRule rule20 = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NScrollContent.NScrollContentSchema), CreateDescendantOfUserClassContext("WindowError"));
      rule20.Set(NLabel.TextWrapModeProperty, ENTextWrapMode.NoWrap);
      rule20.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
      // Auto-complete combo boxes get a red required background and a red filled border with
      // radius 5, both set directly on the rule instead of through RoundedBorder.
      NThemeRule rule21 = GetRule(CAutoCompleteComboBox.CAutoCompleteComboBoxSchema, userClassContext1);
      rule21.Set(CAutoCompleteComboBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red), true);
      rule21.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 5, 5), true);
   }
}
