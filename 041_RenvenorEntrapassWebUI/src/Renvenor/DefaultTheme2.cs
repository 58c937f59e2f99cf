/*
 * Adds playback styling to this theme by registering rules keyed on element type, user-class
 * context and interaction state. Nothing is drawn here: each step fetches a rule with GetRule and
 * writes property values into it. The media-button method builds a row of fixed-size buttons with
 * a Primary base border. Active, pressed and a focused-but-idle state get PrimaryDarker, plain
 * hover gets PrimaryDark, and the first and last buttons repeat those states with borders rounded
 * on their outer side. A second method pins the height and spacing of the PlayBackHeader stack
 * panel; the methods are private, so other parts of the partial class call them.
 */
using Nevron.Nov.UI;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Text;
using Nevron.Nov.Layout;

namespace Renvenor
{
    namespace Entrapass
    {
        namespace Web
        {
            namespace UI
            {
                public partial class DefaultTheme2 : NWindows8Theme
                {
                    /// <summary>
                    /// The rules go from the panel and its labels, to the base button, to single
                    /// states and state combinations, then to first-child and last-child variants.
                    /// Most state blocks pair a button rule (border, thickness, zero padding and
                    /// margins) with a rule for the NLabel inside the button, so the border colour
                    /// and caption colour are set for the same state.
                    /// </summary>
                    private void CreateMediaButtonStyles()
                    {
                        // Custom state built from three conditions: keyboard focus true,
                        // mouse-over false and pressed false. The rules that use it give the
                        // button a PrimaryDarker border and, in the plain case, a white caption on
                        // a PrimaryDarker label background.
                        NThemingState mediaButtonLostFocusState = CreateState(sb =>
                        {
                            sb.ValueEquals(NKeyboard.IsFocusedPropertyEx, true);
                            sb.ValueEquals(NMouse.IsOverPropertyEx, false);
                            sb.ValueEquals(NButtonBase.IsPressedProperty, false);

                        });
                        // The media panel is an NStackPanel with user class PlayBackMediaPanel; it
                        // gets a literal 6 units between children and padding built from
                        // SystemLargeSpacing and SmallFontSize.
                        NThemingContext mediaButtonContext = CreateUserClassContext("PlayBackMediaPanel");
                        NThemeRule mediaButtonPanelRule = GetRule(NStackPanel.NStackPanelSchema, mediaButtonContext);
                        mediaButtonPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 6d);
                        Padding(mediaButtonPanelRule, new NMargins(SystemLargeSpacing,SmallFontSize));
                        // Labels inside a PlayBackMediaPanel get the same minimum and maximum
                        // width, which pins each at exactly SystemLargeSpacing wide.
                        NThemeRule mediaButtonLabelRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfUserClassContext("PlayBackMediaPanel"));
                        mediaButtonLabelRule.Set(NBoxElement.MinWidthProperty, SystemLargeSpacing);
                        mediaButtonLabelRule.Set(NBoxElement.MaxWidthProperty, SystemLargeSpacing);

                        // Base border, a fill of ThemeColors.Primary with no corner objects
                        // assigned here. Later rules replace it with PrimaryDarker or PrimaryDark
                        // borders per state, and with rounded versions for the first and last
                        // child.
                        NBorder normalControlBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);

                        // Button rules key on children of user class PlayBackMediaButtonPanel, a
                        // different user class from the PlayBackMediaPanel used for the panel and
                        // label rules above.
                        NThemingContext mediaButtonChildContext = CreateChildOfUserClassContext("PlayBackMediaButtonPanel");
                        NThemeRule buttonRule = GetRule(NButton.NButtonSchema, mediaButtonChildContext);
                        // Equal minimum and maximum on both axes fix every media button at 25 by
                        // 25, whatever its content.
                        buttonRule.Set(NBoxElement.MinHeightProperty, 25d);
                        buttonRule.Set(NBoxElement.MaxHeightProperty, 25d);
                        buttonRule.Set(NBoxElement.MinWidthProperty, 25d);
                        buttonRule.Set(NBoxElement.MaxWidthProperty, 25d);
                        buttonRule.Set(NBoxElement.BorderProperty, normalControlBorder);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
                        // Zero padding and margins are restated in nearly every state rule below,
                        // alongside the 1-unit border thickness.
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);

                        //Button half pressed
                        NBorder pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker);
                        // ActiveState rule: the border switches to PrimaryDarker while the
                        // thickness stays 1, the same as the base rule.
                        buttonRule = GetRule(NButton.NButtonSchema, ActiveState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // Targets the caption label through three child-of-type contexts listed
                        // from NTransformContentVisual out to NButton, plus the state and
                        // button-panel context; while the button is active, its text is turned
                        // white.
                        NThemeRule buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), ActiveState, mediaButtonChildContext);
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));

                        //Button Pressed
                        buttonRule = GetRule(NButton.NButtonSchema, IsPressedState, mediaButtonChildContext);
                        // Pressed mirrors the active rule, with a PrimaryDarker border and a white
                        // caption, but no label background is set for this state.
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), IsPressedState, mediaButtonChildContext);
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));

                        //Button CustomActive
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, mediaButtonChildContext);
                        // Focused-idle buttons (focus on, no hover, no press) get the same
                        // PrimaryDarker border as active and pressed ones.
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), mediaButtonLostFocusState, mediaButtonChildContext);
                        // Unlike the pressed caption rule, this one also fills the label
                        // background with PrimaryDarker, so the caption area takes the border
                        // colour.
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
                        buttonChildRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

                        Padding(buttonChildRule, NMargins.Zero);
                        Margins(buttonChildRule, NMargins.Zero);

                        //Button CustomActive Active
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, ActiveState, mediaButtonChildContext);
                        // When the focused-idle state and ActiveState both hold, this combination
                        // has its own rule with the same PrimaryDarker border.
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // The caption rule for that combination sets white text and zero spacing
                        // but no background fill.
                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), mediaButtonLostFocusState, ActiveState, mediaButtonChildContext);
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));


                        Padding(buttonChildRule, NMargins.Zero);
                        Margins(buttonChildRule, NMargins.Zero);

                        //Button Active background
                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), ActiveState, mediaButtonChildContext);
                        // Uses the same selector as the ActiveState caption rule above, this time
                        // setting a PrimaryDarker background next to the white text set there.
                        buttonChildRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

                        //Button MouseOver
                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, ActiveState, mediaButtonChildContext);
                        // Hover combined with ActiveState keeps the darker colour: a PrimaryDarker
                        // border, plus a white caption on a PrimaryDarker label background. Plain
                        // hover uses PrimaryDark instead.
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), IsMouseOverState, ActiveState, mediaButtonChildContext);
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
                        buttonChildRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

                        // The variable is reused for plain hover with ThemeColors.PrimaryDark. A
                        // new border object is created, so the PrimaryDarker instance already
                        // handed to the rules above is not modified.
                        pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);

                        // Plain hover on a middle button: PrimaryDark border and white caption
                        // text, with no label background set.
                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        buttonChildRule = GetRule(NLabel.NLabelSchema,
                            CreateChildOfTypeContext(NTransformContentVisual.NTransformContentVisualSchema),
                            CreateChildOfTypeContext(NTransformContent.NTransformContentSchema),
                            CreateChildOfTypeContext(NButton.NButtonSchema), IsMouseOverState, mediaButtonChildContext);
                        buttonChildRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));

                        // First-child variant: a fresh Primary border whose four left-side corner
                        // members (LeftTop, TopLeft, BottomLeft, LeftBottom) each get a new
                        // NBorderCorner. Each corner is then given radius 5, rounding the left end
                        // of the button row.
                        normalControlBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);
                        normalControlBorder.LeftTopCorner = new NBorderCorner();
                        normalControlBorder.TopLeftCorner = new NBorderCorner();
                        normalControlBorder.BottomLeftCorner = new NBorderCorner();
                        normalControlBorder.LeftBottomCorner = new NBorderCorner();
                        normalControlBorder.LeftTopCorner.SetRadiuses(5);
                        normalControlBorder.TopLeftCorner.SetRadiuses(5);
                        normalControlBorder.BottomLeftCorner.SetRadiuses(5);
                        normalControlBorder.LeftBottomCorner.SetRadiuses(5);

                        // Applies the rounded Primary border to a button that is the first child
                        // in the button-panel context, with the usual 1-unit thickness.
                        buttonRule = GetRule(NButton.NButtonSchema, IsFirstChildState, mediaButtonChildContext);
                        buttonRule.Set(NBoxElement.BorderProperty, normalControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // A PrimaryDarker border with the same four left corners rounded to 5. It
                        // serves the first child's pressed, focused-idle, focused-idle-plus-active
                        // and hover-plus-active states.
                        pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker);
                        pressedControlBorder.LeftTopCorner = new NBorderCorner();
                        pressedControlBorder.TopLeftCorner = new NBorderCorner();
                        pressedControlBorder.BottomLeftCorner = new NBorderCorner();
                        pressedControlBorder.LeftBottomCorner = new NBorderCorner();
                        pressedControlBorder.LeftTopCorner.SetRadiuses(5);
                        pressedControlBorder.TopLeftCorner.SetRadiuses(5);
                        pressedControlBorder.BottomLeftCorner.SetRadiuses(5);
                        pressedControlBorder.LeftBottomCorner.SetRadiuses(5);

                        // The active first child gets only zero padding and margins in this
                        // combination; no border is set for it here.
                        buttonRule = GetRule(NButton.NButtonSchema, ActiveState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        // Pressed first child: rounded PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, IsPressedState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // Focused-idle first child: the same rounded PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // Focused-idle plus ActiveState on the first child keeps the same rounded
                        // PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, ActiveState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));


                        // Hover plus ActiveState on the first child uses PrimaryDarker, as the
                        // square middle buttons do.
                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, ActiveState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));


                        // A rounded left border in PrimaryDark for plain hover on the first child.
                        // It matches the square PrimaryDark hover border of the middle buttons.
                        pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
                        pressedControlBorder.LeftTopCorner = new NBorderCorner();
                        pressedControlBorder.TopLeftCorner = new NBorderCorner();
                        pressedControlBorder.BottomLeftCorner = new NBorderCorner();
                        pressedControlBorder.LeftBottomCorner = new NBorderCorner();
                        pressedControlBorder.LeftTopCorner.SetRadiuses(5);
                        pressedControlBorder.TopLeftCorner.SetRadiuses(5);
                        pressedControlBorder.BottomLeftCorner.SetRadiuses(5);
                        pressedControlBorder.LeftBottomCorner.SetRadiuses(5);

                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, IsFirstChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));


                        // Last-child variant, mirroring the first child: a fresh Primary border
                        // whose four right-side corner members (RightTop, TopRight, BottomRight,
                        // RightBottom) get new corners.
                        normalControlBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);
                        normalControlBorder.RightTopCorner = new NBorderCorner();
                        normalControlBorder.TopRightCorner = new NBorderCorner();
                        normalControlBorder.BottomRightCorner = new NBorderCorner();
                        normalControlBorder.RightBottomCorner = new NBorderCorner();

                        // A radius of 5 on each right-side member rounds the right end of the
                        // button row. In a row of three buttons, the first is rounded on the left,
                        // the last on the right, and the middle one keeps square corners.
                        normalControlBorder.RightTopCorner.SetRadiuses(5);
                        normalControlBorder.TopRightCorner.SetRadiuses(5);
                        normalControlBorder.BottomRightCorner.SetRadiuses(5);
                        normalControlBorder.RightBottomCorner.SetRadiuses(5);

                        // Applies the rounded Primary border to a button that is the last child,
                        // with the usual 1-unit thickness.
                        buttonRule = GetRule(NButton.NButtonSchema, IsLastChildState, mediaButtonChildContext);
                        buttonRule.Set(NBoxElement.BorderProperty, normalControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));



                        // A PrimaryDarker border with rounded right corners, for the last child's
                        // pressed, focused-idle and hover-plus-active states.
                        pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker);
                        pressedControlBorder.RightTopCorner = new NBorderCorner();
                        pressedControlBorder.TopRightCorner = new NBorderCorner();
                        pressedControlBorder.BottomRightCorner = new NBorderCorner();
                        pressedControlBorder.RightBottomCorner = new NBorderCorner();
                        pressedControlBorder.RightTopCorner.SetRadiuses(5);
                        pressedControlBorder.TopRightCorner.SetRadiuses(5);
                        pressedControlBorder.BottomRightCorner.SetRadiuses(5);
                        pressedControlBorder.RightBottomCorner.SetRadiuses(5);

                        // As with the first child, the active last child gets only zero padding
                        // and margins here, without a border.
                        buttonRule = GetRule(NButton.NButtonSchema,  ActiveState,IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        // Pressed last child: rounded PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, IsPressedState, IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // Focused-idle last child: the same rounded PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

                        // Focused-idle plus ActiveState on the last child keeps the rounded
                        // PrimaryDarker border.
                        buttonRule = GetRule(NButton.NButtonSchema, mediaButtonLostFocusState, ActiveState, IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));


                        // Hover plus ActiveState on the last child uses PrimaryDarker rather than
                        // the plain-hover PrimaryDark.
                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, ActiveState, IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));


                        // A rounded right border in PrimaryDark for plain hover on the last child,
                        // again a new object rather than an edit of the PrimaryDarker one.
                        pressedControlBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
                        pressedControlBorder.RightTopCorner = new NBorderCorner();
                        pressedControlBorder.TopRightCorner = new NBorderCorner();
                        pressedControlBorder.BottomRightCorner = new NBorderCorner();
                        pressedControlBorder.RightBottomCorner = new NBorderCorner();
                        pressedControlBorder.RightTopCorner.SetRadiuses(5);
                        pressedControlBorder.TopRightCorner.SetRadiuses(5);
                        pressedControlBorder.BottomRightCorner.SetRadiuses(5);
                        pressedControlBorder.RightBottomCorner.SetRadiuses(5);

                        // Plain hover on the last child: rounded PrimaryDark border with 1-unit
                        // thickness.
                        buttonRule = GetRule(NButton.NButtonSchema, IsMouseOverState, IsLastChildState, mediaButtonChildContext);
                        Padding(buttonRule, NMargins.Zero);
                        Margins(buttonRule, NMargins.Zero);
                        buttonRule.Set(NBoxElement.BorderProperty, pressedControlBorder, true);
                        buttonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
                    }

                    private void CreatePlayBackLayoutTheme()
                    {

                    }

                    /// <summary>
                    /// Styles the NStackPanel whose user class is PlayBackHeader: its margins are
                    /// built from SystemLargeSpacing and SmallFontSize, and its children are spaced
                    /// SystemLargeSpacing apart.
                    /// </summary>
                    private void CreatePlayBackHeaderTheme()
                    {
                        NThemingContext playBackHeaderContext = CreateUserClassContext("PlayBackHeader");
                        NThemeRule mainRule = GetRule(NStackPanel.NStackPanelSchema, playBackHeaderContext);
                        Margins(mainRule, new NMargins(SystemLargeSpacing, SmallFontSize));

                        // Equal minimum and maximum heights fix the header panel at 50 units tall.
                        mainRule.Set(NBoxElement.MinHeightProperty, 50d);
                        mainRule.Set(NBoxElement.MaxHeightProperty, 50d);

                        // Spacing here goes through NLayoutPanel<NStackLayout,
                        // NWidget>.HorizontalSpacingProperty, where the media panel rule uses
                        // NStackPanel.HorizontalSpacingProperty. The gap is SystemLargeSpacing
                        // rather than a literal 6.
                        mainRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SystemLargeSpacing);
                    }
                }
            }
        }
    }
}
