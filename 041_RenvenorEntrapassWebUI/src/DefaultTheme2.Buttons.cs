/*
 * Builds the button styling for DefaultTheme2 inside one override of CreateButtonStyles. It first
 * edits the Normal, MouseOver, Pressed, Disabled and Focused states of the shared Button skin
 * through a local helper. It then calls the base method, and after that registers theme rules
 * keyed by a schema plus state conditions, parent-type contexts and user-class contexts. There are
 * rule groups for NButton content and for each custom button type: CFS, secondary, section, round,
 * label, icon, image and label-image buttons. A few locals are shared across the whole method,
 * chiefly buttonColor, the 30-percent primary tint in primaryButtonBorderColor and the corner
 * radii. The order is fixed: skin states are set before the base call, and every rule is
 * registered after it.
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
        /// <summary>
        /// Runs top to bottom with no branches, so each call below always runs, in the same order.
        /// Later groups reuse locals declared early in the method, such as selectedState,
        /// innerCornerRadius, outerCornerRadius and primaryButtonBorderColor. Moving a declaration
        /// below its first use will not compile.
        /// </summary>
        protected override void CreateButtonStyles()
        {
            // Removes the focus decorator on the widget-schema rule and passes true as the third
            // argument. Many rules further down clear the decorator again for their own schema and
            // state combination rather than relying on this one.
            GetRule(NWidget.NWidgetSchema).Set(NBoxElement.FocusDecoratorProperty, null, true);

            // These locals are captured by the local helper and reused far below. buttonColor is
            // the primary fill. primaryButtonBorderColor doubles as the disabled fill and the
            // disabled text tint. primaryButtonSelectedTextColor is the primary color used as text
            // on white buttons.
            NColor buttonColor = ThemeColors.Primary;
            NColor primaryButtonBorderColor = ThemeColors.Primary30Percent;
            NColor primaryButtonTextColor = NColor.White;
            NColor primaryButtonSelectedTextColor = ThemeColors.Primary;

            // The outer radius is one larger than the inner radius, which matches the one-unit
            // border thickness set in each skin state, so the inner and outer curves stay
            // concentric. For example, 4 plus a border of 1 gives 5. The same pair feeds every
            // NBorder.CreateFilledBorder call for secondary and section buttons.
            double innerCornerRadius = 4.0;
            double outerCornerRadius = 5.0;

            // Gives a skin state the full primary look: border and fill in buttonColor, a one-unit
            // border, both radii, padding converted from 10 by 5 pixels and white text. Each state
            // below calls it first and then overrides only what differs. A value added here
            // therefore reaches every state that does not override it afterwards.
            void SetPrimaryButtonColorState(NColorSkinState state)
            {
                state.SetBorderFill(new NColorFill(buttonColor));
                state.BackgroundFill = new NColorFill(buttonColor);
                state.BorderThickness = new NMargins(1);
                state.InnerCornerRadius = innerCornerRadius;
                state.OuterCornerRadius = outerCornerRadius;
                state.Padding = new NMargins(DipExtensions.Px2Dip(10), DipExtensions.Px2Dip(5));
                state.TextColor = primaryButtonTextColor;
            }

            // Each GetState result is cast to NColorSkinState, and the cast throws
            // InvalidCastException if the Button skin holds another state type for that key. The
            // Normal state keeps the helper's look unchanged.
            NColorSkinState primaryButtonColorState = (NColorSkinState)Skins.Button.GetState(SkinStates.Normal);
            SetPrimaryButtonColorState(primaryButtonColorState);

            // Mouse-over starts from the helper's look, then darkens both border and fill to
            // PrimaryDark while the text stays white.
            primaryButtonColorState = (NColorSkinState)Skins.Button.GetState(SkinStates.MouseOver);
            SetPrimaryButtonColorState(primaryButtonColorState);
            primaryButtonColorState.SetBorderFill(new NColorFill(ThemeColors.PrimaryDark));
            primaryButtonColorState.BackgroundFill = new NColorFill(ThemeColors.PrimaryDark);
            primaryButtonColorState.TextColor = primaryButtonTextColor;

            // Pressed goes one shade further to PrimaryDarker. It also switches the text from
            // white to the theme's Control color, the only skin state that changes the text color.
            primaryButtonColorState = (NColorSkinState)Skins.Button.GetState(SkinStates.Pressed);
            SetPrimaryButtonColorState(primaryButtonColorState);

            primaryButtonColorState.SetBorderFill(new NColorFill(ThemeColors.PrimaryDarker));
            primaryButtonColorState.BackgroundFill = new NColorFill(ThemeColors.PrimaryDarker);
            primaryButtonColorState.TextColor = Colors.Control;

            // Disabled paints both border and fill in the 30-percent primary tint and keeps the
            // helper's white text. The same tint reappears below as the disabled color of CFS,
            // secondary and section buttons.
            primaryButtonColorState = (NColorSkinState)Skins.Button.GetState(SkinStates.Disabled);
            SetPrimaryButtonColorState(primaryButtonColorState);

            primaryButtonColorState.SetBorderFill(new NColorFill(primaryButtonBorderColor));
            primaryButtonColorState.BackgroundFill = new NColorFill(primaryButtonBorderColor);

            // Focused gets exactly the normal look, so keyboard focus alone leaves the skin
            // unchanged. The focus decorators are also cleared by the rules below.
            primaryButtonColorState = (NColorSkinState)Skins.Button.GetState(SkinStates.Focused);
            SetPrimaryButtonColorState(primaryButtonColorState);

            // The skin edits above happen before this base call, and every rule below is
            // registered after it. Moving the call changes the order of these steps relative to
            // the base method's own work.
            base.CreateButtonStyles();

            // normal button with normal text color
            NThemeRule normalButtonRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema));
            // Targets widgets matched through the child-of-NButton context, meaning the button's
            // content rather than the button box. That content is centered on both axes and uses
            // the semi-bold font at NormalFontSize.
            normalButtonRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
            normalButtonRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            DefaultSemiBoldFont(normalButtonRule, NormalFontSize, ENFontStyle.Regular, false);

            // primary button with primary text color
            NThemeRule primaryButtonRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema), IsMouseOverState);
            // Content of a hovered NButton gets white text, and its focus decorator is removed.
            primaryButtonRule.Set(NBoxElement.TextFillProperty, new NColorFill(primaryButtonTextColor));
            primaryButtonRule.Set(NBoxElement.FocusDecoratorProperty, null);

            // Content of a disabled NButton defaults to 70-percent white text.
            GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema), DisabledState)
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White70Percent));

            // Adding a Dark user-class ancestor to the disabled condition lowers the text to
            // 20-percent white.
            GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema), DisabledState, CreateDescendantOfUserClassContext("Dark"))
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White20Percent));

            // The two disabled rules are repeated with the hover condition added. A disabled
            // button that is also hovered therefore has its own 70-percent and 20-percent values,
            // rather than only the plain white of the hover rule above.
            GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema), DisabledState, IsMouseOverState)
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White70Percent));

            GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(NButton.NButtonSchema), DisabledState, IsMouseOverState, CreateDescendantOfUserClassContext("Dark"))
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White20Percent));

            // primary button with secondary text color
            var secondaryButtonRule = GetRule(CFSButton.CFSButtonSchema, NormalLookState);

            // In its normal look a CFSButton gets equal minimum and maximum heights, which pins it
            // to SecondaryButtonSize tall, while its width is left free. Its focus decorator is
            // dropped.
            secondaryButtonRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize);
            secondaryButtonRule.Set(NBoxElement.MaxHeightProperty, SecondaryButtonSize);
            secondaryButtonRule.Set(NBoxElement.FocusDecoratorProperty, null);

            var cfsButtonLabelRule = GetRule(CFSLabel.CFSLabelSchema, InParentContext, CreateChildOfTypeContext(CFSButton.CFSButtonSchema), NormalLookState);
            // A CFSLabel matched under a CFSButton in its normal look gets white text through the
            // TextFill helper.
            TextFill(cfsButtonLabelRule, NColor.White);

            var disabledCFSButtonRule = GetRule(CFSButton.CFSButtonSchema, DisabledState);
            // A disabled CFSButton takes the 30-percent tint as its background, the same color the
            // disabled Button skin state uses, with true passed as the third argument.
            disabledCFSButtonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(primaryButtonBorderColor), true);

            var disabledCfsButtonLabelRule = GetRule(NWidget.NWidgetSchema, DisabledState, CreateChildOfTypeContext(CFSButton.CFSButtonSchema));
            // Content of a disabled CFSButton uses 70-percent white text.
            TextFill(disabledCfsButtonLabelRule, ThemeColors.White70Percent);

            var disabledSingleCfsButtonLabelRule = GetRule(NWidget.NWidgetSchema, InParentContext, DisabledState, CreateChildOfTypeContext(CFSButton.CFSButtonSchema));
            // The same value is registered again with InParentContext, so both context forms carry
            // the disabled tint.
            TextFill(disabledSingleCfsButtonLabelRule, ThemeColors.White70Percent);

            // secondary toggle/button
            var secondaryToggleButtonRule = GetRule(CFSSecondaryToggleButton.CFSSecondaryToggleButtonSchema, NormalLookState);
            // Equal min and max on both axes pin the toggle to a square of SecondaryButtonSize. A
            // one-unit border and zero padding leave the rest of that square to the content.
            secondaryToggleButtonRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize, overrideInherit: true);
            secondaryToggleButtonRule.Set(NBoxElement.MaxHeightProperty, SecondaryButtonSize, overrideInherit: true);
            secondaryToggleButtonRule.Set(NBoxElement.MinWidthProperty, SecondaryButtonSize);
            secondaryToggleButtonRule.Set(NBoxElement.MaxWidthProperty, SecondaryButtonSize);
            secondaryToggleButtonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), overrideInherit: true);
            secondaryToggleButtonRule.Set(NBoxElement.PaddingProperty, NMargins.Zero, overrideInherit: true);
            secondaryToggleButtonRule.Set(NBoxElement.FocusDecoratorProperty, null);

            var cfsToggleButtonLabelRule = GetRule(CFSLabel.CFSLabelSchema, CreateChildOfTypeContext(CFSSecondaryToggleButton.CFSSecondaryToggleButtonSchema), NormalLookState);
            // The toggle's label gets a two-unit top margin and no other margin.
            cfsToggleButtonLabelRule.Set(NWidget.MarginsProperty, new NMargins(0, 2, 0, 0), overrideInherit: true);

            // light secondary button with primary text color
            var lightSecondaryButtonRule = GetRule(CSecondaryButton.CSecondaryButtonSchema, NormalLookState);

            // In its normal look a CSecondaryButton has the same fixed SecondaryButtonSize height
            // as the CFS buttons. It inverts the primary scheme: white background with
            // primary-colored text.
            lightSecondaryButtonRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize);
            lightSecondaryButtonRule.Set(NBoxElement.MaxHeightProperty, SecondaryButtonSize);
            lightSecondaryButtonRule.Set(NBoxElement.FocusDecoratorProperty, null);

            Background(lightSecondaryButtonRule, NColor.White);
            TextFill(lightSecondaryButtonRule, primaryButtonSelectedTextColor);

            // A combined state that matches only while the element has keyboard focus and is
            // neither hovered nor pressed. It separates focus alone from focus combined with hover
            // or a press, and is reused for secondary and section buttons.
            var selectedState = CreateState(sb =>
            {
                sb.ValueEquals(NKeyboard.IsFocusedPropertyEx, true);
                sb.ValueEquals(NMouse.IsOverPropertyEx, false);
                sb.ValueEquals(NButtonBase.IsPressedProperty, false);
            });

            // With focus alone the background stays white and no decorator is drawn, so tabbing
            // onto the button does not tint it.
            var focusedSecondaryButton = GetRule(CSecondaryButton.CSecondaryButtonSchema, selectedState);

            focusedSecondaryButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);
            focusedSecondaryButton.Set(NBoxElement.FocusDecoratorProperty, null);

            var activeSecondaryButton = GetRule(CSecondaryButton.CSecondaryButtonSchema, IsPressedState);
            // Pressing fills the button with PrimaryDarker, the same shade as the pressed Button
            // skin state.
            activeSecondaryButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), overrideInherit: true);

            var secondaryButtonColorStateButtonLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), selectedState);
            // Content of a secondary button that has focus alone keeps the primary text color.
            secondaryButtonColorStateButtonLabel.Set(NBoxElement.TextFillProperty, new NColorFill(primaryButtonSelectedTextColor), overrideInherit: true);

            var secondaryButtonMouseOverLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsMouseOverState);
            // Hovering turns the content text white. Each hover and pressed text rule is
            // registered with and without InParentContext, so both context forms get the same
            // white.
            secondaryButtonMouseOverLabel.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var secondaryButtonMouseOverLabelInParent = GetRule(NWidget.NWidgetSchema, InParentContext, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsMouseOverState);
            secondaryButtonMouseOverLabelInParent.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var secondaryButtonPressedLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsPressedState);
            // A pressed secondary button also shows white text over the PrimaryDarker fill set
            // above.
            secondaryButtonPressedLabel.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var secondaryButtonInParentPressedLabelRule = GetRule(NWidget.NWidgetSchema, InParentContext, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsPressedState);
            secondaryButtonInParentPressedLabelRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var cSecondaryButtonLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema));
            // This content rule carries no state condition, unlike the focus, hover and pressed
            // rules above it. It sets buttonColor, which is the same primary color as
            // primaryButtonSelectedTextColor.
            cSecondaryButtonLabel.Set(NBoxElement.TextFillProperty, new NColorFill(buttonColor), overrideInherit: true);

            var disabledSecondaryButton = GetRule(CSecondaryButton.CSecondaryButtonSchema, DisabledState);
            // A disabled secondary button stays white but gets a filled border in the 30-percent
            // tint, built with the shared inner and outer radii.
            disabledSecondaryButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);
            disabledSecondaryButton.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(primaryButtonBorderColor, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            disabledSecondaryButton.Set(NBoxElement.FocusDecoratorProperty, null);

            var disabledSecondaryButtonColorStateButtonLabel = GetRule(NWidget.NWidgetSchema, DisabledState, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema));
            // Disabled content text uses the same tint. It is set in four rules: with and without
            // InParentContext, and each again combined with the focus-alone selectedState. A
            // disabled button that has focus thus also gets the tint.
            TextFill(disabledSecondaryButtonColorStateButtonLabel, primaryButtonBorderColor, true);

            var disabledSingleSecondaryButtonColorStateButtonLabel = GetRule(NWidget.NWidgetSchema, InParentContext, DisabledState, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema));
            TextFill(disabledSingleSecondaryButtonColorStateButtonLabel, primaryButtonBorderColor, true);

            var disabledSecondaryButtonFocus = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), selectedState, DisabledState);
            TextFill(disabledSecondaryButtonFocus, primaryButtonBorderColor, true);

            var disabledSingleSecondaryButtonFocus = GetRule(NWidget.NWidgetSchema, InParentContext, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), selectedState, DisabledState);
            TextFill(disabledSingleSecondaryButtonFocus, primaryButtonBorderColor, true);

            // cimageboxvariable
            var cImageBoxVariableInSingleDisabledSecondaryButton = GetRule(CImageBoxVariable.CImageBoxVariableSchema, InParentContext, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsMouseOverState, DisabledState);
            // Within InParentContext, an image box under a secondary button that is both hovered
            // and disabled is set to the Normal image state.
            cImageBoxVariableInSingleDisabledSecondaryButton.Set(CImageBoxVariable.ImageStateProperty, ImageState.Normal);

            var displayNameZonesButton = GetRule(CSectionButton.CSectionButtonSchema, NormalLookState);

            // In its normal look a CSectionButton is at least 35 units tall, has white text and
            // draws no focus decorator.
            displayNameZonesButton.Set(NBoxElement.MinHeightProperty, 35.0);
            displayNameZonesButton.Set(NBoxElement.FocusDecoratorProperty, null);
            displayNameZonesButton.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var displayNameZonesButtonMouseoverState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState);

            // Hovering fills background and border with PrimaryDark and switches the image to
            // Click. The pressed, active, focused-active and hovered-active rules below set the
            // same three values with PrimaryDarker.
            displayNameZonesButtonMouseoverState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), overrideInherit: true);
            displayNameZonesButtonMouseoverState.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDark, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            displayNameZonesButtonMouseoverState.Set(CSectionButton.ImageStateProperty, ImageState.Click, overrideInherit: true);
            displayNameZonesButtonMouseoverState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesButtonPressssedState = GetRule(CSectionButton.CSectionButtonSchema, IsPressedState);

            // Pressed uses PrimaryDarker for both fill and border, matching the pressed Button
            // skin state.
            displayNameZonesButtonPressssedState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), overrideInherit: true);
            displayNameZonesButtonPressssedState.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            displayNameZonesButtonPressssedState.Set(CSectionButton.ImageStateProperty, ImageState.Click, overrideInherit: true);
            displayNameZonesButtonPressssedState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesButtonActiveState = GetRule(CSectionButton.CSectionButtonSchema, ActiveState);

            // ActiveState gets the same values as pressed.
            displayNameZonesButtonActiveState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), overrideInherit: true);
            displayNameZonesButtonActiveState.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            displayNameZonesButtonActiveState.Set(CSectionButton.ImageStateProperty, ImageState.Click, overrideInherit: true);
            displayNameZonesButtonActiveState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesButtonPressssedActiveState = GetRule(CSectionButton.CSectionButtonSchema, selectedState, ActiveState);

            // The next two rules repeat those values for active combined with focus alone, and for
            // active combined with hover. Hovering an active button thus resolves to PrimaryDarker
            // rather than the PrimaryDark of plain hover.
            displayNameZonesButtonPressssedActiveState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), overrideInherit: true);
            displayNameZonesButtonPressssedActiveState.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            displayNameZonesButtonPressssedActiveState.Set(CSectionButton.ImageStateProperty, ImageState.Click, overrideInherit: true);
            displayNameZonesButtonPressssedActiveState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesButtonMoudeOverActiveState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, ActiveState);

            displayNameZonesButtonMoudeOverActiveState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), overrideInherit: true);
            displayNameZonesButtonMoudeOverActiveState.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker, innerCornerRadius, outerCornerRadius), overrideInherit: true);
            displayNameZonesButtonMoudeOverActiveState.Set(CSectionButton.ImageStateProperty, ImageState.Click, overrideInherit: true);
            displayNameZonesButtonMoudeOverActiveState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesDisabledActiveState = GetRule(CSectionButton.CSectionButtonSchema, DisabledState, ActiveState);

            // The three disabled rules set the image back to Normal: disabled with active,
            // disabled with hover, and disabled with both. Each combination therefore names Normal
            // rather than the Click image set by the rules above.
            displayNameZonesDisabledActiveState.Set(CSectionButton.ImageStateProperty, ImageState.Normal, overrideInherit: true);
            displayNameZonesDisabledActiveState.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesMoudeOverDisabled = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, DisabledState);

            displayNameZonesMoudeOverDisabled.Set(CSectionButton.ImageStateProperty, ImageState.Normal, overrideInherit: true);
            displayNameZonesMoudeOverDisabled.Set(NBoxElement.FocusDecoratorProperty, null);

            var displayNameZonesMouseOverActiveDisabledState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, DisabledState, ActiveState);

            displayNameZonesMouseOverActiveDisabledState.Set(CSectionButton.ImageStateProperty, ImageState.Normal, overrideInherit: true);
            displayNameZonesMouseOverActiveDisabledState.Set(NBoxElement.FocusDecoratorProperty, null);

            var buttonTextActiveRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), ActiveState);
            // Content of an active section button is white. This is repeated for active with
            // focus, active with the focus-alone selectedState, and focus with hover, so each of
            // these combinations names white explicitly.
            buttonTextActiveRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var buttonTextActiveFocusRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), ActiveState, IsFocusedState);
            buttonTextActiveFocusRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var buttonTextActivePressedRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), ActiveState, selectedState);
            buttonTextActivePressedRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var buttonTextFocusMouseOverRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema), IsFocusedState, IsMouseOverState);
            buttonTextFocusMouseOverRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var disabledSectionButton = GetRule(CSectionButton.CSectionButtonSchema, DisabledState);
            // A disabled section button gets a white background and 30-percent tinted text,
            // matching disabled secondary buttons.
            disabledSectionButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var disabledSectionButtonTextRule = GetRule(NWidget.NWidgetSchema, DisabledState, CreateChildOfTypeContext(CSectionButton.CSectionButtonSchema));
            TextFill(disabledSectionButtonTextRule, primaryButtonBorderColor, true);

            var disabledCfsSecondaryButtonTextRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CFSSecondaryButton.CFSSecondaryButtonSchema), DisabledState);
            // Disabled CFSSecondaryButton content gets the same tint. It is repeated with the
            // focus and hover conditions added, so those combinations carry the tint too.
            TextFill(disabledCfsSecondaryButtonTextRule, primaryButtonBorderColor, true);

            var disabledCfsSecondaryFocusButtonTextRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CFSSecondaryButton.CFSSecondaryButtonSchema), IsFocusedState, DisabledState);
            TextFill(disabledCfsSecondaryFocusButtonTextRule, primaryButtonBorderColor, true);

            var disabledCfsSecondaryMouseOverButtonTextRule = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CFSSecondaryButton.CFSSecondaryButtonSchema), IsMouseOverState, DisabledState);
            TextFill(disabledCfsSecondaryMouseOverButtonTextRule, primaryButtonBorderColor, true);

            // Static checkbox when checked
            var activeCheckbox = GetRule(NButton.NButtonSchema, ActiveState);

            // This applies to any NButton in ActiveState, not one custom type. It fills the button
            // with buttonColor, uses Control-colored text and clears the focus decorator with true
            // passed for overrideInherit.
            activeCheckbox.Set(NBoxElement.BackgroundFillProperty, new NColorFill(buttonColor), overrideInherit: true);
            activeCheckbox.Set(NBoxElement.TextFillProperty, new NColorFill(Colors.Control), overrideInherit: true);
            activeCheckbox.Set(NBoxElement.FocusDecoratorProperty, null, overrideInherit: true);

            // Round button
            var roundButton = GetRule(CRoundButton.CRoundButtonSchema, NormalLookState);
            // In its normal look a CRoundButton has no focus decorator and a DarkGrey background.
            roundButton.Set(NBoxElement.FocusDecoratorProperty, null);

            // The diameter is 49 pixels converted to DIPs. Halving it gives each corner radius;
            // for a diameter of 49 that would be 24.5, so the four arcs meet and the box draws as
            // a circle.
            double buttonDiameter = DipExtensions.Px2Dip(49);

            var border = new NBorder();
            border.SetRadiuses(buttonDiameter / 2);

            Background(roundButton, ThemeColors.DarkGrey);
            Border(roundButton, border);

            // Zero padding and equal preferred width and height keep the box square, which the
            // half-diameter radii need in order to form a circle rather than a rounded pill.
            Padding(roundButton, new NMargins(0));
            PreferredSize(roundButton, buttonDiameter, buttonDiameter);

            var roundButtonMouseOverState = GetRule(CRoundButton.CRoundButtonSchema, IsMouseOverState);
            // Hover restates the DarkGrey fill and passes the same round border instance, so the
            // hovered button keeps its circular outline.
            roundButtonMouseOverState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), overrideInherit: true);
            roundButtonMouseOverState.Set(NBoxElement.BorderProperty, border, overrideInherit: true);
            roundButtonMouseOverState.Set(NBoxElement.FocusDecoratorProperty, null);

            // Label button
            var labelButton = GetRule(CLabelButton.CLabelButtonSchema);

            // A CLabelButton has a transparent fill and a transparent filled border, which leaves
            // only its text visible.
            labelButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), overrideInherit: true);
            labelButton.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Transparent), overrideInherit: true);
            labelButton.Set(NBoxElement.FocusDecoratorProperty, null);

            var labelButtonLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CLabelButton.CLabelButtonSchema));
            // The label color steps from Primary to PrimaryDark on hover, and to the 30-percent
            // tint when disabled, including disabled while hovered.
            labelButtonLabel.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), overrideInherit: true);

            var labelButtonMouseOverLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CLabelButton.CLabelButtonSchema), IsMouseOverState);
            labelButtonMouseOverLabel.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.PrimaryDark), overrideInherit: true);

            var labelButtonDisabledLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CLabelButton.CLabelButtonSchema), DisabledState);
            labelButtonDisabledLabel.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), overrideInherit: true);

            var labelButtonMouseOverDisabledLabel = GetRule(NWidget.NWidgetSchema, CreateChildOfTypeContext(CLabelButton.CLabelButtonSchema), IsMouseOverState, DisabledState);
            labelButtonMouseOverDisabledLabel.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), overrideInherit: true);

            var labelInDarkLabelButton = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(CLabelButton.CLabelButtonSchema), CreateDescendantOfUserClassContext("Dark"));
            // An NLabel that is a descendant of a label button, and of an element with the Dark
            // user class, uses Primary text.
            labelInDarkLabelButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary));

            // Icon button
            NFont iconsFont = CreateDefaultIconsFont(18, ENFontStyle.Regular);

            var iconButton = GetRule(CIconButton.CIconButtonSchema);
            iconButton.Set(NBoxElement.PaddingProperty, NMargins.Zero, overrideInherit: true);
            iconButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), overrideInherit: true);
            iconButton.Set(NBoxElement.BorderProperty, new NBorder(), overrideInherit: true);
            // A CIconButton has zero padding, a transparent fill and an empty NBorder, and it
            // cannot take focus. The hover rule after it repeats the transparent fill and empty
            // border.
            iconButton.Set(NInputElement.AllowFocusProperty, false);
            iconButton.Set(NBoxElement.FocusDecoratorProperty, null);

            iconButton = GetRule(CIconButton.CIconButtonSchema, IsMouseOverState);
            iconButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), overrideInherit: true);
            iconButton.Set(NBoxElement.BorderProperty, new NBorder(), overrideInherit: true);

            // This child-of-CIconButton context is built once and reused by every rule on the icon
            // button's content.
            var iconButtonContext = CreateChildOfTypeContext(CIconButton.CIconButtonSchema);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext);
            iconButton.Set(NBoxElement.FontProperty, iconsFont, overrideInherit: true);
            // Icon content is white, dimming to 70-percent white on hover.
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext, IsMouseOverState);
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White70Percent), overrideInherit: true);

            iconButton = GetRule(CIconButton.CIconButtonSchema, DisabledState);
            // A disabled icon button keeps the transparent fill, and its border and thickness are
            // cleared through ClearBorderAndBorderThickness.
            iconButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));

            ClearBorderAndBorderThickness(iconButton);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext, DisabledState);
            // Disabled icon content uses the same 70-percent white as hover.
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White70Percent), overrideInherit: true);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext, DarkState);
            // DarkState replaces the white scheme with primary shades: Primary normally and
            // PrimaryDark on hover.
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), overrideInherit: true);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext, IsMouseOverState, DarkState);
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.PrimaryDark), overrideInherit: true);

            // The rule for disabled combined with DarkState restates the transparent fill, the
            // no-focus flag, the missing decorator and the cleared border.
            iconButton = GetRule(CIconButton.CIconButtonSchema, DisabledState, DarkState);
            iconButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            iconButton.Set(NInputElement.AllowFocusProperty, false);
            iconButton.Set(NBoxElement.FocusDecoratorProperty, null);

            ClearBorderAndBorderThickness(iconButton);

            iconButton = GetRule(NWidget.NWidgetSchema, iconButtonContext, DisabledState, DarkState);
            // Disabled content in DarkState uses the 30-percent primary tint.
            iconButton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), overrideInherit: true);

            // CImageButton
            var cImageButton = GetRule(CImageButton.CImageButtonSchema);
            // A CImageButton rule with no condition sets spacing to 8 and the image state to
            // Click.
            cImageButton.Set(CImageButton.SpacingProperty, 8.0);
            cImageButton.Set(CImageButton.ImageStateProperty, ImageState.Click);

            var imageOnlyCImageButton = GetRule(CImageButton.CImageButtonSchema, CreateUserClassContext("ImageOnlyButton"));
            // The ImageOnlyButton user class adds a one-unit border and 5 units of padding. The
            // same pair is set again for the hover and focus conditions so those states keep the
            // same box size.
            imageOnlyCImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            imageOnlyCImageButton.Set(NBoxElement.PaddingProperty, new NMargins(5));

            var imageOnlyMouseOverCImageButton = GetRule(CImageButton.CImageButtonSchema, IsMouseOverState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyMouseOverCImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            imageOnlyMouseOverCImageButton.Set(NBoxElement.PaddingProperty, new NMargins(5));

            var imageOnlyMouseOverDisabledCImageButton = GetRule(CImageButton.CImageButtonSchema, IsMouseOverState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyMouseOverDisabledCImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            imageOnlyMouseOverDisabledCImageButton.Set(NBoxElement.PaddingProperty, new NMargins(5));

            var imageOnlyFocusedCImageButton = GetRule(CImageButton.CImageButtonSchema, IsFocusedState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyFocusedCImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            imageOnlyFocusedCImageButton.Set(NBoxElement.PaddingProperty, new NMargins(5));

            var cImageButtonImageBoxInImageCButton = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateChildOfTypeContext(CImageButton.CImageButtonSchema));

            // An image box under a CImageButton is sized to a square of H2Size with padding of
            // 0.1. It is set once with InParentContext and once without, so both context forms
            // size it the same way.
            cImageButtonImageBoxInImageCButton.Set(NBoxElement.PreferredHeightProperty, H2Size);
            cImageButtonImageBoxInImageCButton.Set(NBoxElement.PreferredWidthProperty, H2Size);
            cImageButtonImageBoxInImageCButton.Set(NBoxElement.PaddingProperty, new NMargins(0.1));

            var cImageButtonImageBoxSingle = GetRule(NImageBox.NImageBoxSchema, CreateChildOfTypeContext(CImageButton.CImageButtonSchema));

            cImageButtonImageBoxSingle.Set(NBoxElement.PreferredHeightProperty, H2Size);
            cImageButtonImageBoxSingle.Set(NBoxElement.PreferredWidthProperty, H2Size);
            cImageButtonImageBoxSingle.Set(NBoxElement.PaddingProperty, new NMargins(0.1));

            // CImageSecondaryButtton
            var cImageSecondaryButtton = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema);
            // A CImageSecondaryButton is white with the Normal image. On hover it switches to a
            // PrimaryDark background and the Click image.
            cImageSecondaryButtton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);
            cImageSecondaryButtton.Set(CImageButton.ImageStateProperty, ImageState.Normal);

            var cImageSecondaryButttonMouseOver = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, IsMouseOverState);
            cImageSecondaryButttonMouseOver.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), overrideInherit: true);
            cImageSecondaryButttonMouseOver.Set(CImageButton.ImageStateProperty, ImageState.Click);

            var cImageSecondaryButttonDisabled = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, DisabledState);
            // When disabled, and when disabled and hovered, it is set back to white, and the
            // hover-plus-disabled rule also restores the Normal image.
            cImageSecondaryButttonDisabled.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);

            var cImageSecondaryButttonDisabledMouseOver = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, DisabledState, IsMouseOverState);
            cImageSecondaryButttonDisabledMouseOver.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), overrideInherit: true);
            cImageSecondaryButttonDisabledMouseOver.Set(CImageButton.ImageStateProperty, ImageState.Normal);

            var labelInCImageSecondaryButtton = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(CImageSecondaryButton.CImageSecondaryButttonSchema));
            // Its labels use Primary text, which turns white on hover.
            labelInCImageSecondaryButtton.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary));

            var labelInCImageSecondaryButttonMouseOver = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(CImageSecondaryButton.CImageSecondaryButttonSchema), IsMouseOverState);
            labelInCImageSecondaryButttonMouseOver.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));

            var labelInCImageSecondaryButttonDisabled = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(CImageButton.CImageButtonSchema), DisabledState);
            // Labels under any disabled CImageButton are white. The next rule names
            // CImageSecondaryButton as the parent instead and gives its disabled labels the
            // 30-percent tint, followed by the same tint for disabled with hover.
            labelInCImageSecondaryButttonDisabled.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));

            var labelInCImageSecondaryButttonDisabledBlue = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(CImageSecondaryButton.CImageSecondaryButttonSchema), DisabledState);
            labelInCImageSecondaryButttonDisabledBlue.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), overrideInherit: true);

            var labelInCImageSecondaryButttonDisabledMouseOverBlue = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(CImageSecondaryButton.CImageSecondaryButttonSchema), DisabledState, IsMouseOverState);
            labelInCImageSecondaryButttonDisabledMouseOverBlue.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent));

            // Label image button
            var labelImageButton = GetRule(CLabelImageButton.CLabelImageButtonSchema);

            // A CLabelImageButton shows the Normal image, with an empty border, zero border
            // thickness and a transparent fill.
            labelImageButton.Set(CImageButton.ImageStateProperty, ImageState.Normal);
            labelImageButton.Set(NBoxElement.BorderProperty, new NBorder(), overrideInherit: true);
            labelImageButton.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, overrideInherit: true);
            labelImageButton.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), overrideInherit: true);

            var labelImageButtonMouseOver = GetRule(CLabelImageButton.CLabelImageButtonSchema, IsMouseOverState);
            // On hover the image switches to MouseOver. When it is both hovered and disabled, the
            // image returns to Normal.
            labelImageButtonMouseOver.Set(CImageButton.ImageStateProperty, ImageState.MouseOver, overrideInherit: true);

            var labelImageButtonMouseOverDisabled = GetRule(CLabelImageButton.CLabelImageButtonSchema, IsMouseOverState, DisabledState);
            labelImageButtonMouseOverDisabled.Set(CImageButton.ImageStateProperty, ImageState.Normal, overrideInherit: true);

            var imageOnlyLabelImageButton = GetRule(CLabelImageButton.CLabelImageButtonSchema, CreateUserClassContext("ImageOnlyButton"));
            // With the ImageOnlyButton user class it has zero border thickness and one unit of
            // padding. This is repeated for hover, focus and disabled so the box keeps the same
            // size in each.
            imageOnlyLabelImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(0));
            imageOnlyLabelImageButton.Set(NBoxElement.PaddingProperty, new NMargins(1));

            var imageOnlyMouseOverLabelImageButton = GetRule(CLabelImageButton.CLabelImageButtonSchema, IsMouseOverState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyMouseOverLabelImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(0));
            imageOnlyMouseOverLabelImageButton.Set(NBoxElement.PaddingProperty, new NMargins(1));

            var imageOnlyFocusedLabelImageButton = GetRule(CLabelImageButton.CLabelImageButtonSchema, IsFocusedState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyFocusedLabelImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(0));
            imageOnlyFocusedLabelImageButton.Set(NBoxElement.PaddingProperty, new NMargins(1));

            var imageOnlyDisabledLabelImageButton = GetRule(CLabelImageButton.CLabelImageButtonSchema, DisabledState, CreateUserClassContext("ImageOnlyButton"));
            imageOnlyDisabledLabelImageButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(0));
            imageOnlyDisabledLabelImageButton.Set(NBoxElement.PaddingProperty, new NMargins(1));

            // Label image secondary button
            var labelImageSecondaryButton = GetRule(CLabelSecondaryImageButton.CLabelSecondaryImageButtonSchema);
            // A CLabelSecondaryImageButton starts in the Hover image state and moves to
            // HoverMouseOver when hovered. When it is both hovered and disabled, the image falls
            // back to Hover.
            labelImageSecondaryButton.Set(CImageButton.ImageStateProperty, ImageState.Hover);

            var labelImageSecondaryButtonMouseOver = GetRule(CLabelSecondaryImageButton.CLabelSecondaryImageButtonSchema, IsMouseOverState);
            labelImageSecondaryButtonMouseOver.Set(CImageButton.ImageStateProperty, ImageState.HoverMouseOver, overrideInherit: true);

            var labelImageSecondaryButtonMouseOverDisabled = GetRule(CLabelSecondaryImageButton.CLabelSecondaryImageButtonSchema, IsMouseOverState, DisabledState);
            labelImageSecondaryButtonMouseOverDisabled.Set(CImageButton.ImageStateProperty, ImageState.Hover, overrideInherit: true);
        }
    }
}
