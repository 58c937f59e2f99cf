/*
 * Sets this theme's styling rules for text-entry controls, numeric up-down controls and a few
 * general widget states by overriding the base theme's style-creation hooks. Each override fetches
 * a rule from GetRule using a schema plus optional states or contexts, then writes border,
 * padding, fill, placement or size values to it. CreateTextBoxStyles and CreateWidgetStyles call
 * the base method first, so the values here are written after the base ones. CreateUpDownStyles
 * calls the base method last, after it has changed the shared up/down glyph skins. A single border
 * object is handed to several rules, and the local border variable is reassigned between sections,
 * so the border color each rule gets depends on statement order.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI
{
	/// <summary>
	/// Derives from <see cref="NWindows8Theme"/> and provides some modifications.
	/// </summary>
	public partial class DefaultTheme2 : NWindows8Theme
	{
		#region Overrides
		protected override void CreateTextBoxStyles()
		{
			#region NTextBox, NAutoCompleteBox
			// Calling the base method first means the base theme's rules are written before the
			// values below.
			base.CreateTextBoxStyles();

			// Normal State
			NBorder border = NBorder.CreateFilledBorder(ThemeColors.Grey);
			// cyMargin is the top padding shared by the text box, the auto-complete box and the
			// required states of the custom boxes below, so changing it moves the text in all of
			// them.
			double cyMargin = 2;
			// This grey border instance goes to every normal and disabled rule up to the
			// reassignment further down.
			border.SetRadiuses(5);
			// NTextBox rule
			NThemeRule NTextBoxRule = this.GetRule(NTextBox.NTextBoxSchema);
			NTextBoxRule.Set(NTextBox.HintFillProperty, new NColorFill(ThemeColors.Hint));
			NTextBoxRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize);
			this.Border(NTextBoxRule, border);
			// The text box gets one pixel converted to device-independent units, while the
			// auto-complete box below gets a plain thickness of 1.
			this.BorderThickness(NTextBoxRule, new NMargins(1.Px2Dip()));
			this.Padding(NTextBoxRule, new NMargins(6, cyMargin, 4, 0));
			// NAutoCompleteBox rule
			NThemeRule NAutoCompleteBoxRule = this.GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema);
			NAutoCompleteBoxRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize);
			this.Border(NAutoCompleteBoxRule, border);
			this.BorderThickness(NAutoCompleteBoxRule, new NMargins(1));
			this.Padding(NAutoCompleteBoxRule, new NMargins(0, 0, 0, 0));

			// Disabled State
			NThemeRule rule = this.GetRule(NTextBox.NTextBoxSchema, DisabledState);
			this.Padding(rule, new NMargins(6, 4, 4, 0));
			this.Border(rule, border);
			rule = this.GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, DisabledState);
			this.Padding(rule, new NMargins(6, cyMargin, 4, 0));
			this.Border(rule, border);
			rule = this.GetRule(NTextBox.NTextBoxSchema, DisabledState);
			rule.Set(NBoxElement.PaddingProperty, new NMargins(6, cyMargin, 4, 0), true);
			rule.Set(NBoxElement.BorderProperty, border, true);
			// Disabled text uses the same grey as the border.
			rule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey), true);
			#endregion

			#region NDateTimeBox

			NThemeRule NDateTimeBoxRule = this.GetRule(NDateTimeBox.NDateTimeBoxSchema);
			this.Border(NDateTimeBoxRule, border);
			this.BorderThickness(NDateTimeBoxRule, new NMargins(1.Px2Dip()));

			#endregion

			#region IsMouseOverState

			NThemeRule NTextBoxRuleIsMouseOver = this.GetRule(NTextBox.NTextBoxSchema, IsMouseOverState);
			NThemeRule NDateTimeBoxRuleIsMouseOver = this.GetRule(NDateTimeBox.NDateTimeBoxSchema, IsMouseOverState);
			NThemeRule NAutoCompleteRuleIsMouseOver = this.GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, IsMouseOverState);

			// A new Primary-colored border replaces the variable's value; rules that already got
			// the grey instance keep it. The same Primary instance is reused for the focused state
			// below.
			border = NBorder.CreateFilledBorder(ThemeColors.Primary);
			border.SetRadiuses(5);
			this.Border(NTextBoxRuleIsMouseOver, border);
			this.Border(NDateTimeBoxRuleIsMouseOver, border);
			this.Border(NAutoCompleteRuleIsMouseOver, border);

			#endregion

			#region IsFocused

			NThemeRule NTextBoxRuleIsFocused = this.GetRule(NTextBox.NTextBoxSchema, IsFocusedState);
			NThemeRule NDateTimeBoxRuleIsFocused = this.GetRule(NDateTimeBox.NDateTimeBoxSchema, IsFocusedState);
			NThemeRule NAutoCompleteBoxRuleIsFocused = this.GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, IsFocusedState);

			// The focused state gets the same Primary border as the hover state, so hover and
			// focus look alike at the border.
			this.Border(NTextBoxRuleIsFocused, border);
			this.Border(NDateTimeBoxRuleIsFocused, border);
			this.Border(NAutoCompleteBoxRuleIsFocused, border);

			#endregion

			#region CAutoCompleteComboBox

			rule = this.GetRule(CAutoCompleteComboBox.CAutoCompleteComboBoxSchema);
			this.Padding(rule, new NMargins(3, 0, 3, 0));

			// Builds a theming state whose selector matches when the combo box's RequiredProperty
			// equals true. GetRule then joins it with the schema.
			NThemingState requiredState = this.CreateState(
			delegate(NSelectorBuilder sb)
			{
				sb.ValueEquals(CAutoCompleteComboBox.RequiredProperty, true);
			}
			);

			rule = this.GetRule(
				CAutoCompleteComboBox.CAutoCompleteComboBoxSchema,
				requiredState
				);
			// Required combo boxes get a left padding of 15 instead of 3, plus a Primary
			// RequiredBackgroundFill.
			this.Padding(rule, new NMargins(15, 0, 3, 0));
			rule.Set(CAutoCompleteComboBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary));

			// Covers a combo box that is both required and disabled: the padding stays at 15 on
			// the left and the fill fades to Primary30Percent.
			rule = this.GetRule(
				CAutoCompleteComboBox.CAutoCompleteComboBoxSchema,
				requiredState, DisabledState
				);
			rule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 3, 0), true);
			rule.Set(CAutoCompleteComboBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary30Percent));

			#endregion

			#region CTextBox

			// CTextBox needs its own state because this selector tests CTextBox.RequiredProperty,
			// not the combo box's property.
			NThemingState reqState = this.CreateState(
			delegate(NSelectorBuilder sb)
			{
				sb.ValueEquals(CTextBox.RequiredProperty, true);
			}
			);

			rule = this.GetRule(CTextBox.CTextBoxSchema, reqState);
			this.Padding(rule, new NMargins(SystemMediumSpacing, cyMargin, 5, 0));
			rule.Set(CTextBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary));

			rule = this.GetRule(CTextBox.CTextBoxSchema, reqState, DisabledState);
			rule.Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, cyMargin, 5, 0), true);
			rule.Set(CTextBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary30Percent));

			// The child-of-type context limits this rule to vertical scroll bars that are direct
			// children of a CTextBox, giving them a bottom margin of 5.
			NThemeRule vsbRule = this.GetRule(
				  NVScrollBar.NVScrollBarSchema,
				  CreateChildOfTypeContext(CTextBox.CTextBoxSchema)
				  );
			vsbRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 5));

			#endregion

			#region CMaskedTextBox

			NThemingState masketBoxReqState = this.CreateState(
			delegate(NSelectorBuilder sb)
			{
				sb.ValueEquals(CMaskedTextBox.RequiredProperty, true);
			}
			);

			// The masked box's required rule also requires NormalLookState, unlike the required
			// rules of the other custom boxes.
			rule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema, NormalLookState, masketBoxReqState);
			this.Padding(rule, new NMargins(SystemMediumSpacing, cyMargin, 5, 0));

			rule.Set(CMaskedTextBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary));
			
			// Masked boxes in the Error user class get a red RequiredBackgroundFill; this rule has
			// no required-state condition.
			rule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema, CreateUserClassContext(CommonUserClasses.Error));

			rule.Set(CMaskedTextBox.RequiredBackgroundFillProperty, new NColorFill(NColor.Red));

			#endregion

			#region CDateTimeBox

			NThemingState dateTimeBoxReqState = this.CreateState(
			delegate(NSelectorBuilder sb)
			{
				sb.ValueEquals(CDateTimeBox.RequiredProperty, true);
			}
			);

			rule = this.GetRule(CDateTimeBox.CDateTimeBoxSchema, dateTimeBoxReqState);
			this.Padding(rule, new NMargins(15, 0, 0, 0));
			rule.Set(CDateTimeBox.RequiredBackgroundFillProperty, new NColorFill(ThemeColors.Primary));

			// A fresh grey border is made so that hovering over a disabled CDateTimeBox keeps the
			// grey look, while hover alone, set next, uses Primary.
			border = NBorder.CreateFilledBorder(ThemeColors.Grey);
			border.SetRadiuses(5);
			NThemeRule dateTimeBoxRule = this.GetRule(CDateTimeBox.CDateTimeBoxSchema, IsMouseOverState, DisabledState);
			this.Border(dateTimeBoxRule, border);

			border = NBorder.CreateFilledBorder(ThemeColors.Primary);
			border.SetRadiuses(5);
			NThemeRule dateTimeBoxRule2 = this.GetRule(CDateTimeBox.CDateTimeBoxSchema, IsMouseOverState);
			this.Border(dateTimeBoxRule2, border);

			#endregion

			#region NButton LabelState

			// Buttons in LabelState look like text: Primary text, with the border, border
			// thickness and background cleared.
			NThemeRule NButtonRuleLabel = this.GetRule(NButton.NButtonSchema, LabelState, NormalLookState);
			this.TextFill(NButtonRuleLabel, ThemeColors.Primary);
			this.ClearBorderAndBorderThickness(NButtonRuleLabel);
			this.ClearBorderAndBackground(NButtonRuleLabel);
			#endregion

			#region NButton LoginIconState

			NThemeRule NButtonRuleLoginIcon = this.GetRule(NButton.NButtonSchema, LoginIconState, NormalLookState);
			this.TextFill(NButtonRuleLoginIcon, ThemeColors.Primary);
			this.ClearBorderAndBorderThickness(NButtonRuleLoginIcon);
			this.ClearBorderAndBackground(NButtonRuleLoginIcon);
			#endregion

			#region CCommentTextBox
			// A comment box in the Comment user class is fixed at 600 by 300 because the min and
			// max are equal, and it sits at the top left of its slot.
			NThemeRule hwComment = this.GetRule(CCommentTextBox.CCommentTextBoxSchema, CreateUserClassContext(CommonUserClasses.Comment));
			hwComment.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			hwComment.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
			hwComment.Set(NBoxElement.MinWidthProperty, 600.0, true);
			hwComment.Set(NBoxElement.MaxWidthProperty, 600.0, true);
			hwComment.Set(NBoxElement.MinHeightProperty, 300.0, true);
			hwComment.Set(NBoxElement.MaxHeightProperty, 300.0, true);
			#endregion
		}

		protected override void CreateUpDownStyles()
		{
			// Primary colors the enabled glyph states; grey is used for state index 3.
			NColor color = ThemeColors.Primary;
			double size = SecondaryButtonSize;

			#region NNumericUpDown Rule

			NThemeRule NNumericUpDownRule = this.GetRule(NNumericUpDown.NNumericUpDownSchema);
			NNumericUpDownRule.Set(NBoxElement.MinHeightProperty, size);
			NNumericUpDownRule.Set(NBoxElement.PreferredHeightProperty, size);
			NNumericUpDownRule.Set(NBoxElement.MinWidthProperty, 58.0);
			this.BorderThickness(NNumericUpDownRule, new NMargins(1.Px2Dip()));

			this.RoundedBorder(NNumericUpDownRule, ThemeColors.Grey, 5.Px2Dip(), 5.Px2Dip(), false);

			#endregion

			#region NNumericUpDown DisabledState

			NThemeRule NNumericUpDownRuleDisabled = this.GetRule(NNumericUpDown.NNumericUpDownSchema, DisabledState);
			this.BorderThickness(NNumericUpDownRuleDisabled, new NMargins(1.Px2Dip()));
			this.RoundedBorder(NNumericUpDownRuleDisabled, ThemeColors.Grey, 5.Px2Dip(), 5.Px2Dip(), false);

			#endregion

			#region Up Down Glyph

			// Chevrons are 15 units wide and as tall as NormalFontSize.
			NSize symbolSize = new NSize(15, NormalFontSize);
			// Only skin states 0, 1 and 3 get a symbol here; any other state is left unchanged by
			// this method.
			NColorSkin ickn = Skins.UpDownIncreaseButtonGlyph;
			((NColorSkinState)ickn.GetState(0)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronUpBold, symbolSize, color);
			((NColorSkinState)ickn.GetState(1)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronUpBold, symbolSize, color);
			((NColorSkinState)ickn.GetState(3)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronUpBold, symbolSize, ThemeColors.Grey);

			NColorSkin dckn = Skins.UpDownDecreaseButtonGlyph;
			((NColorSkinState)dckn.GetState(0)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronDownBold, symbolSize, color);
			((NColorSkinState)dckn.GetState(1)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronDownBold, symbolSize, color);
			((NColorSkinState)dckn.GetState(3)).Symbol =
				NSymbol.Create(ENSymbolShape.ChevronDownBold, symbolSize, ThemeColors.Grey);

			#endregion

			// A descendant context matches elements at any depth inside an NNumericUpDown. The
			// rules below use it to restyle the inner buttons and text box without touching
			// standalone ones.
			NThemingContext nudUpDownContext = this.CreateDescendantOfTypeContext(NNumericUpDown.NNumericUpDownSchema);

			NThemeRule NButtonRuleUpDown = this.GetRule(NButtonBase.NButtonBaseSchema, nudUpDownContext);
			// The spin buttons draw no background and no border thickness of their own.
			NButtonRuleUpDown.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
			NButtonRuleUpDown.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);

			NThemeRule NButtonRuleUpDownDecrease = this.GetRule(NButtonBase.NButtonBaseSchema, IsDecreaseButtonState, nudUpDownContext);

			// The inner text box gets a transparent rounded border in the normal, hover and
			// focused states, the same three NTextBox states that CreateTextBoxStyles gives
			// visible borders.
			NThemeRule NTextBoxRuleUpDown = this.GetRule(NTextBox.NTextBoxSchema, nudUpDownContext);
			this.RoundedBorder(NTextBoxRuleUpDown, NColor.Transparent, 5.Px2Dip(), 5.Px2Dip(), false);

			NTextBoxRuleUpDown = this.GetRule(NTextBox.NTextBoxSchema, IsMouseOverState, nudUpDownContext);
			this.RoundedBorder(NTextBoxRuleUpDown, NColor.Transparent, 5.Px2Dip(), 5.Px2Dip(), false);

			NTextBoxRuleUpDown = this.GetRule(NTextBox.NTextBoxSchema, IsFocusedState, nudUpDownContext);
			this.RoundedBorder(NTextBoxRuleUpDown, NColor.Transparent, 5.Px2Dip(), 5.Px2Dip(), false);

			// A disabled inner text box gets margin 2, padding 1 and a transparent background.
			// Unlike the rules above, its RoundedBorder call passes true as the last argument.
			NThemeRule NTextBoxRuleUpDownDisabled = this.GetRule(NTextBox.NTextBoxSchema, DisabledState, nudUpDownContext);
			NTextBoxRuleUpDownDisabled.Set(NWidget.MarginsProperty, new NMargins(2), true);
			NTextBoxRuleUpDownDisabled.Set(NBoxElement.PaddingProperty, new NMargins(1), true);
			this.RoundedBorder(NTextBoxRuleUpDownDisabled, NColor.Transparent, 5.Px2Dip(), 5.Px2Dip(), true);
			NTextBoxRuleUpDownDisabled.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
			
			// The base method runs last here, after the glyph skins and inner rules have been set.
			base.CreateUpDownStyles();
		}

		protected override void CreateWidgetStyles()
		{
			base.CreateWidgetStyles();

			// Widgets in RightState are placed on the right.
			NThemeRule rule1 = this.GetRule(NWidget.NWidgetSchema, RightState);
			rule1.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);

			// Widgets in DarkState get the ControlDark background.
			NThemeRule rule2 = this.GetRule(NWidget.NWidgetSchema, DarkState);
			this.Background(rule2, Colors.ControlDark);

			// Widgets in CenterState are centered on both axes.
			NThemeRule rule3 = this.GetRule(NWidget.NWidgetSchema, CenterState);
			this.HorizontalPlacementCenter(rule3);
			this.VerticalPlacementCenter(rule3);
		}
		#endregion
	}
}
