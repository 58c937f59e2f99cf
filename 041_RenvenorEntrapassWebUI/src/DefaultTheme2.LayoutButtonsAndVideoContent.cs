/*
 * Registers theme rules that style section buttons inside a "VideoHeader" user-class area and the
 * panels, labels and icon buttons of a "VideoContent" area, then hands watchlist styling to four
 * further builders. Each block follows the same pattern. It builds theming states and contexts,
 * asks GetRule for the rule matching a schema under those states and contexts, and then calls Set,
 * or helpers such as Margins, Padding and Background, on that rule. Border objects are built
 * locally, sometimes changed between uses, and handed to several rules, so the order of statements
 * decides which colour each rule receives. The methods rely on inherited members such as
 * ActiveState, DisabledState, IsMouseOverState, ThemeColors and SystemMediumSpacing.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.Layout;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Implementation
        /// <summary>
        /// Create layout buttons styles.
        /// </summary>
        private void CreateLayoutButtonStyles()
        {
            // Local state that matches an element that is keyboard-focused but neither under the
            // mouse nor pressed. Its name differs from the ActiveState member only by case, and
            // the rules below pass both together, for example in the ActivePressed rules.
            NThemingState activeState = CreateState(sb => sb
                .ValueEquals(NKeyboard.IsFocusedPropertyEx, true)
                .ValueEquals(NMouse.IsOverPropertyEx, false)
                .ValueEquals(NButtonBase.IsPressedProperty, false));
            NThemingState mouseOverState = CreateState(sb => sb
                .ValueEquals(NMouse.IsOverPropertyEx, true)
                .ValueEquals(NInputElement.IsDisabledProperty, true));
            // Context for elements whose parent is an NStackPanel. Every section-button rule below
            // passes it together with the VideoHeader child context.
            NThemingContext stackPanelContext = CreateChildOfTypeContext(NStackPanel.NStackPanelSchema);
            NThemingContext videoHeaderButtonContext = CreateChildOfUserClassContext("VideoHeader");
            // Stack panels under the VideoHeader element get a two-value margin of
            // SystemMediumSpacing and 0.
            NThemeRule videoHeaderStyleRule = GetRule(NStackPanel.NStackPanelSchema, videoHeaderButtonContext);
            Margins(videoHeaderStyleRule, new NMargins(SystemMediumSpacing, 0));
            // Base rule for section buttons in the header. Min and max height are both
            // SystemMediumSpacing, and min and max width are both 42, so the button is pinned to a
            // fixed box whatever its content. It starts with a 1-wide Primary border that the
            // state rules below replace.
            NThemeRule sectionButtonMinMaxRule = GetRule(CSectionButton.CSectionButtonSchema, stackPanelContext, videoHeaderButtonContext);
            sectionButtonMinMaxRule.Set(NBoxElement.MinHeightProperty, SystemMediumSpacing, true);
            sectionButtonMinMaxRule.Set(NBoxElement.MaxHeightProperty, SystemMediumSpacing, true);
            sectionButtonMinMaxRule.Set(NBoxElement.MinWidthProperty, 42d);
            sectionButtonMinMaxRule.Set(NBoxElement.MaxWidthProperty, 42d);
            sectionButtonMinMaxRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary));
            sectionButtonMinMaxRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
            // Square-cornered borders for the state rules. PrimaryDarker is used for active,
            // pressed, focused-and-active and hovered-and-active buttons, and Primary30Percent for
            // disabled ones.
            NBorder hoverBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker);
            NBorder normalBorder = NBorder.CreateFilledBorder(ThemeColors.Primary30Percent);
            NThemeRule sectionButtonActiveState = GetRule(CSectionButton.CSectionButtonSchema, ActiveState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonActiveState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            // Thickness is set alongside every border, so each state rule carries its own 1-wide
            // edge instead of depending on the base rule.
            sectionButtonActiveState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            NThemeRule sectionButtonDisabledState = GetRule(CSectionButton.CSectionButtonSchema, DisabledState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonDisabledState.Set(NBoxElement.BorderProperty, normalBorder, true);
            sectionButtonDisabledState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            NThemeRule sectionButtonPressedState = GetRule(CSectionButton.CSectionButtonSchema, IsPressedState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonPressedState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            sectionButtonPressedState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            // Combines the local focused-but-idle state with the ActiveState member; both must
            // apply for this rule to match.
            NThemeRule sectionButtonActivePressedState = GetRule(CSectionButton.CSectionButtonSchema, activeState, ActiveState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonActivePressedState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            sectionButtonActivePressedState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            NThemeRule sectionButtonActiveMouseOverState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, ActiveState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonActiveMouseOverState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            sectionButtonActiveMouseOverState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            // The fill of the same hoverBorder object is switched to PrimaryDark here, after the
            // object was passed to the five rules above. The object is then handed to the plain
            // mouse-over rule.
            hoverBorder.Fill = new NColorFill(ThemeColors.PrimaryDark);
            NThemeRule sectionButtonMouseOverState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, stackPanelContext, videoHeaderButtonContext);
            sectionButtonMouseOverState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            sectionButtonMouseOverState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            #region Nav Buttons Styles
            // Nav buttons: the first child in the header stack panel is rounded on the left and
            // the last child on the right. Children in between keep only the square borders set
            // above. Each of the four left-side corner slots gets its own NBorderCorner with
            // radius 5, and the right-side slots are left as they are.
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);
            hoverBorder.LeftTopCorner = new NBorderCorner();
            hoverBorder.TopLeftCorner = new NBorderCorner();
            hoverBorder.BottomLeftCorner = new NBorderCorner();
            hoverBorder.LeftBottomCorner = new NBorderCorner();
            hoverBorder.LeftTopCorner.SetRadiuses(5);
            hoverBorder.TopLeftCorner.SetRadiuses(5);
            hoverBorder.BottomLeftCorner.SetRadiuses(5);
            hoverBorder.LeftBottomCorner.SetRadiuses(5);

            // The same left-rounded shape in Primary30Percent, used for disabled first-child
            // buttons.
            normalBorder = NBorder.CreateFilledBorder(ThemeColors.Primary30Percent);
            normalBorder.LeftTopCorner = new NBorderCorner();
            normalBorder.TopLeftCorner = new NBorderCorner();
            normalBorder.BottomLeftCorner = new NBorderCorner();
            normalBorder.LeftBottomCorner = new NBorderCorner();
            normalBorder.LeftTopCorner.SetRadiuses(5);
            normalBorder.TopLeftCorner.SetRadiuses(5);
            normalBorder.BottomLeftCorner.SetRadiuses(5);
            normalBorder.LeftBottomCorner.SetRadiuses(5);

            // left Button
            NThemeRule navButton = GetRule(CSectionButton.CSectionButtonSchema, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            // An idle first child gets the Primary border rounded on the left.
            navButton.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButton.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonDisabled = GetRule(CSectionButton.CSectionButtonSchema, DisabledState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonDisabled.Set(NBoxElement.BorderProperty, normalBorder, true);
            navButtonDisabled.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // A fresh left-rounded border in PrimaryDarker. Assigning a new object leaves the
            // Primary instance already handed to the idle rule unchanged. This instance is shared
            // by the active, pressed, focused-and-active and hovered-and-active first-child rules.
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDarker);
            hoverBorder.LeftTopCorner = new NBorderCorner();
            hoverBorder.TopLeftCorner = new NBorderCorner();
            hoverBorder.BottomLeftCorner = new NBorderCorner();
            hoverBorder.LeftBottomCorner = new NBorderCorner();
            hoverBorder.LeftTopCorner.SetRadiuses(5);
            hoverBorder.TopLeftCorner.SetRadiuses(5);
            hoverBorder.BottomLeftCorner.SetRadiuses(5);
            hoverBorder.LeftBottomCorner.SetRadiuses(5);

            NThemeRule navButtonActive = GetRule(CSectionButton.CSectionButtonSchema, ActiveState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActive.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActive.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonPressedState = GetRule(CSectionButton.CSectionButtonSchema, IsPressedState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonPressedState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonPressedState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonActivePressedState = GetRule(CSectionButton.CSectionButtonSchema, activeState, ActiveState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActivePressedState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActivePressedState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonActiveMouseOverState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, ActiveState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActiveMouseOverState.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActiveMouseOverState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // Hovering over a disabled first child paints a white background and keeps the faded
            // Primary30Percent border.
            NThemeRule navButtonMouseOverDisabledState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, DisabledState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonMouseOverDisabledState.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), true);
            navButtonMouseOverDisabledState.Set(NBoxElement.BorderProperty, normalBorder, true);
            navButtonMouseOverDisabledState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // A separate PrimaryDark left-rounded border, used only when a first child is hovered
            // while NormalLookState holds.
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
            hoverBorder.LeftTopCorner = new NBorderCorner();
            hoverBorder.TopLeftCorner = new NBorderCorner();
            hoverBorder.BottomLeftCorner = new NBorderCorner();
            hoverBorder.LeftBottomCorner = new NBorderCorner();
            hoverBorder.LeftTopCorner.SetRadiuses(5);
            hoverBorder.TopLeftCorner.SetRadiuses(5);
            hoverBorder.BottomLeftCorner.SetRadiuses(5);
            hoverBorder.LeftBottomCorner.SetRadiuses(5);

            NThemeRule navButtonStandardActiveState = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, NormalLookState, IsFirstChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonStandardActiveState.Set(NBoxElement.BorderProperty, hoverBorder);
            navButtonStandardActiveState.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // right Button
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);
            // The four right-side corner slots get radius 5, mirroring the left-rounded borders of
            // the first child.
            hoverBorder.RightTopCorner = new NBorderCorner();
            hoverBorder.TopRightCorner = new NBorderCorner();
            hoverBorder.BottomRightCorner = new NBorderCorner();
            hoverBorder.RightBottomCorner = new NBorderCorner();
            hoverBorder.RightTopCorner.SetRadiuses(5);
            hoverBorder.TopRightCorner.SetRadiuses(5);
            hoverBorder.BottomRightCorner.SetRadiuses(5);
            hoverBorder.RightBottomCorner.SetRadiuses(5);

            // The faded Primary30Percent variant with right-rounded corners, used for disabled
            // last-child buttons.
            normalBorder = NBorder.CreateFilledBorder(ThemeColors.Primary30Percent);
            normalBorder.RightTopCorner = new NBorderCorner();
            normalBorder.TopRightCorner = new NBorderCorner();
            normalBorder.BottomRightCorner = new NBorderCorner();
            normalBorder.RightBottomCorner = new NBorderCorner();
            normalBorder.RightTopCorner.SetRadiuses(5);
            normalBorder.TopRightCorner.SetRadiuses(5);
            normalBorder.BottomRightCorner.SetRadiuses(5);
            normalBorder.RightBottomCorner.SetRadiuses(5);

            // Every rule from here to the end of the method matches IsLastChildState, the
            // right-hand button, whatever its variable name. When idle, it gets the Primary border
            // rounded on the right.
            NThemeRule navButtonLeft = GetRule(CSectionButton.CSectionButtonSchema, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonDisabledLeft = GetRule(CSectionButton.CSectionButtonSchema, DisabledState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonDisabledLeft.Set(NBoxElement.BorderProperty, normalBorder, true);
            navButtonDisabledLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // The active, pressed, focused-and-active and hovered-and-active last-child rules
            // share this PrimaryDark right-rounded border. For the same states, the first child
            // uses PrimaryDarker.
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
            hoverBorder.RightTopCorner = new NBorderCorner();
            hoverBorder.TopRightCorner = new NBorderCorner();
            hoverBorder.BottomRightCorner = new NBorderCorner();
            hoverBorder.RightBottomCorner = new NBorderCorner();
            hoverBorder.RightTopCorner.SetRadiuses(5);
            hoverBorder.TopRightCorner.SetRadiuses(5);
            hoverBorder.BottomRightCorner.SetRadiuses(5);
            hoverBorder.RightBottomCorner.SetRadiuses(5);

            NThemeRule navButtonActiveLeft = GetRule(CSectionButton.CSectionButtonSchema, ActiveState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActiveLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActiveLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonPressedLeft = GetRule(CSectionButton.CSectionButtonSchema, IsPressedState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonPressedLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonPressedLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonActivePressedLeft = GetRule(CSectionButton.CSectionButtonSchema, activeState, ActiveState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActivePressedLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActivePressedLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            NThemeRule navButtonActiveMouseOverLeft = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, ActiveState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonActiveMouseOverLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonActiveMouseOverLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);

            // Another PrimaryDark right-rounded instance for a hovered last child. Unlike the
            // matching first-child rule, this rule is not limited to NormalLookState.
            hoverBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
            hoverBorder.RightTopCorner = new NBorderCorner();
            hoverBorder.TopRightCorner = new NBorderCorner();
            hoverBorder.BottomRightCorner = new NBorderCorner();
            hoverBorder.RightBottomCorner = new NBorderCorner();
            hoverBorder.RightTopCorner.SetRadiuses(5);
            hoverBorder.TopRightCorner.SetRadiuses(5);
            hoverBorder.BottomRightCorner.SetRadiuses(5);
            hoverBorder.RightBottomCorner.SetRadiuses(5);

            NThemeRule navButtonStandardActiveStateLeft = GetRule(CSectionButton.CSectionButtonSchema, IsMouseOverState, IsLastChildState, stackPanelContext, videoHeaderButtonContext);
            navButtonStandardActiveStateLeft.Set(NBoxElement.BorderProperty, hoverBorder, true);
            navButtonStandardActiveStateLeft.Set(NBoxElement.BorderThicknessProperty, new NMargins(1), true);
            #endregion
        }

        /// <summary>
        /// Create video content styles.
        /// </summary>
        private void CreateVideoContentStyles()
        {
            // The user panel carrying the VideoContent user class gets a transparent background.
            NThemeRule userPanelRule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("VideoContent"));
            Background(userPanelRule, NColor.Transparent);

            // Context for elements whose parent has user class VideoContent. Most rules in this
            // method are scoped with it.
            NThemingContext videoContentButtonContext = CreateChildOfUserClassContext("VideoContent");
            // NthChild(0, b) with a step of 0 selects the single position b. The variable names
            // read offsets 0 through 5 as the first through sixth child.
            NThemingState firstChildState = CreateState(sb => sb.NthChild(0, 0));
            NThemingState secondChildState = CreateState(sb => sb.NthChild(0, 1));
            NThemingState thirdChildState = CreateState(sb => sb.NthChild(0, 2));
            NThemingState fourthChildState = CreateState(sb => sb.NthChild(0, 3));
            NThemingState fifthChildState = CreateState(sb => sb.NthChild(0, 4));
            NThemingState sixthChildState = CreateState(sb => sb.NthChild(0, 5));

            NThemeRule rightButtonRule = GetRule(CFSLabel.CFSLabelSchema,
                                                 firstChildState,
                                                 CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
                                                 videoContentButtonContext);
            
            // Dock panels under VideoContent get 15 padding on every side and a transparent
            // background.
            NThemeRule videoContenDockPanelRule = GetRule(NDockPanel.NDockPanelSchema, videoContentButtonContext);
            Padding(videoContenDockPanelRule, new NMargins(15));
            Background(videoContenDockPanelRule, NColor.Transparent);

            // Buttons whose parent is an NDockPanel, combined with the second-child state under
            // VideoContent, are centred horizontally.
            NThemeRule buttonsPanelRule = GetRule(NButton.NButtonSchema, CreateChildOfTypeContext(NDockPanel.NDockPanelSchema),
                                                  secondChildState, videoContentButtonContext);
            #region Commands

            buttonsPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            #endregion

            #region Commands Container

            // The stack panel in the third-child position under VideoContent gets a grey
            // background, a two-value margin of 15 and 0, and padding of SmallFontSize and 5.
            NThemeRule commandContainerRule = GetRule(NStackPanel.NStackPanelSchema, thirdChildState, videoContentButtonContext);
            Background(commandContainerRule, ThemeColors.Grey);
            Margins(commandContainerRule, new NMargins(15, 0));
            Padding(commandContainerRule, new NMargins(SmallFontSize, 5));
            // A border with only a radius of 6 set and no fill assigned here. The same instance is
            // later passed to both icon-button rules, so their rounding matches this container.
            NBorder border = new NBorder();
            border.SetRadiuses(6);
            commandContainerRule.Set(NBoxElement.BorderProperty, border);
            #endregion

            #region Commands Container Label

            // Labels inside a stack panel in that third-child position are centred and drawn in
            // white over the grey background.
            NThemeRule commandsLabelRule = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), thirdChildState, videoContentButtonContext);
            commandsLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            TextFill(commandsLabelRule, NColor.White);
            #endregion

            #region Video Border Wall

            // Labels carrying the VideoBorderWall user class are transparent by default and switch
            // to a Primary fill when ActiveState holds.
            NThemeRule videoBorderWallNormalRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("VideoBorderWall"));
            videoBorderWallNormalRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));

            NThemeRule videoBorderWallActiveLabel = GetRule(NLabel.NLabelSchema, ActiveState, CreateUserClassContext("VideoBorderWall"));
            videoBorderWallActiveLabel.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));
            #endregion
            #region Command Buttons Container

            // Icon buttons whose parent has user class VideoCameraCommandButtonsContainer get a
            // Primary fill, 4 padding and the radius-6 border.
            NThemeRule commandButtonsContainerRule = GetRule(CIconButton.CIconButtonSchema, CreateChildOfUserClassContext("VideoCameraCommandButtonsContainer"));
            commandButtonsContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
            commandButtonsContainerRule.Set(NBoxElement.PaddingProperty, new NMargins(4), true);
            commandButtonsContainerRule.Set(NBoxElement.BorderProperty, border, true);
            // On mouse over, the icon-button fill darkens to PrimaryDarker while the same border
            // object is kept.
            NThemeRule commandButtonsContainerHoverRule = GetRule(CIconButton.CIconButtonSchema, IsMouseOverState, CreateChildOfUserClassContext("VideoCameraCommandButtonsContainer"));
            commandButtonsContainerHoverRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), true);
            commandButtonsContainerHoverRule.Set(NBoxElement.BorderProperty, border, true);
            #endregion
        }

        /// <summary>
        /// Create watchlist styles.
        /// </summary>
        private void CreateWatchlistStyles()
        {
            // Delegates watchlist styling to four builders, run in this order. This method sets no
            // rules of its own.
            CreateWatchlistSectionTheme();
            CreateWatchlistTheme();
            CreateEventCountIndicatorTheme();
            CreateWatchListMenuItemTheme();
        }
        #endregion
    }
}
