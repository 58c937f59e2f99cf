/*
 * Registers style rules on the theme for options screens, pagination controls, a photo control and
 * the playback screen. Each method builds theming contexts from user class names: one matches an
 * element tagged with the class, one matches its children, and one matches its descendants. It
 * then fetches a rule for one widget schema under a state and those contexts, and sets property
 * values on it. Settings build up in whatever rule GetRule returns, so the methods share no state
 * besides the theme itself. CreatePlayBackTheme runs its sub-steps in a fixed order, and the
 * pagination and photo entry points are virtual wrappers that subclasses can override.
 */
using System;

using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;

using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.DataStructures;


namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region OptionsTheme

        /// <summary>
        /// Styles the options screens. Widgets opt in by carrying user classes such as
        /// OptionsMainContainer, OptionsTableFlowContainer or OptionsGreyText, so renaming a class
        /// string here breaks the match with the widgets that use it.
        /// </summary>
        private void CreateOptionsThemeStyles()
        {
            //define themeing contexts            
            NThemingContext optionsMainContainerContext = CreateUserClassContext("OptionsMainContainer");
            // Three selector shapes are built from the class names: one for the element itself,
            // one for its direct children, and one for any descendant. Rules below pick whichever
            // shape fits how deep the styled widget sits.
            NThemingContext optionsMainContainerSoftwareVersionContext = CreateUserClassContext("OptionsMainContainerSoftwareVersion");
            NThemingContext optionsMainContainerSoftwareVersionChildContext = CreateChildOfUserClassContext("OptionsMainContainerSoftwareVersion");
            NThemingContext optionsMainContainerChildContext = CreateChildOfUserClassContext("OptionsMainContainer");
            NThemingContext optionsMainContainerDescendantContext = CreateDescendantOfUserClassContext("OptionsMainContainer");

            NThemingContext optionsTableFlowContext = CreateUserClassContext("OptionsTableFlowContainer");

            //Options Main Container
            NThemeRule optionsMainContainerRule = GetRule(NStackPanel.NStackPanelSchema, optionsMainContainerContext);
            // The container fills the width but stays at the top. The 558 minimum width keeps the
            // options layout from shrinking below that on narrow windows.
            optionsMainContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            optionsMainContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            optionsMainContainerRule.Set(NStackPanel.VerticalSpacingProperty, 15);
            optionsMainContainerRule.Set(NBoxElement.MinWidthProperty, 558);

            // Only horizontal centering is set for this stack panel, so its other layout values
            // come from the default stack panel rules.
            NThemeRule optionsTableFlowRule = GetRule(NStackPanel.NStackPanelSchema, optionsTableFlowContext);
            optionsTableFlowRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);


            //Software Version of main frame
            optionsMainContainerRule = GetRule(CH1Label.CH1LabelSchema, optionsMainContainerChildContext);
            // The local variable is reused for a CH1Label rule. Reassigning it only changes which
            // rule the following calls modify; the container settings above are not touched. The
            // margins put 15 on the left and 12 at the bottom.
            Padding(optionsMainContainerRule, new NMargins(15, 0, 0, 12));

            NThemeRule optionsMainContainerSoftwareVersionRule = GetRule(NStackPanel.NStackPanelSchema, optionsMainContainerSoftwareVersionContext);
            // The extra true argument is passed here and on the table flow placement below, but
            // not on the other Set calls in this file.
            optionsMainContainerSoftwareVersionRule.Set(NStackPanel.VerticalSpacingProperty, 0, true);

            optionsMainContainerSoftwareVersionRule = GetRule(CH1Label.CH1LabelSchema, optionsMainContainerSoftwareVersionChildContext);
            // Headings that are direct children of the software version container get zero
            // margins, unlike the padded CH1Label rule just above.
            Margins(optionsMainContainerSoftwareVersionRule, NMargins.Zero);

            //Options Main Container Instance Rules
            optionsMainContainerRule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, optionsMainContainerChildContext);
            // Matches only the last stack panel child of the main container. It receives 15
            // spacing and padding of 15 on the left, right and bottom, with none at the top.
            optionsMainContainerRule.Set(NStackPanel.VerticalSpacingProperty, 15);
            Padding(optionsMainContainerRule, new NMargins(15, 0, 15, 15));

            // InParentContext is combined with the last-child state and the software version
            // context. A panel matched here gets a 305 minimum height, 30 spacing, a light grey
            // background and 30 padding on every side.
            optionsMainContainerRule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, InParentContext, optionsMainContainerSoftwareVersionContext);
            optionsMainContainerRule.Set(NBoxElement.MinHeightProperty, 305);
            optionsMainContainerRule.Set(NStackPanel.VerticalSpacingProperty, 30);
            Background(optionsMainContainerRule, ThemeColors.LightestGrey);
            Padding(optionsMainContainerRule, new NMargins(30));

             //options no margins
            optionsMainContainerRule = GetRule(NStackPanel.NStackPanelSchema, CreateChildOfUserClassContext("OptionsNoMargins"), optionsMainContainerSoftwareVersionChildContext);
            optionsMainContainerRule.Set(NStackPanel.VerticalSpacingProperty, 10);
            // Sets a 240 minimum width, left and top placement, and zero padding. Zero padding
            // here counters the padding given by the software version rules above.
            optionsMainContainerRule = GetRule(NStackPanel.NStackPanelSchema, InParentContext, CreateChildOfUserClassContext("OptionsNoMargins"), optionsMainContainerSoftwareVersionChildContext);
            optionsMainContainerRule.Set(NBoxElement.MinWidthProperty, 240);
            optionsMainContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsMainContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            Padding(optionsMainContainerRule, NMargins.Zero);


            //Options Main Container Table Flow
            NThemingContext optionsMainContainerTableFlowContext = CreateUserClassContext("OptionsMainContainerTableFlow");
            NThemeRule optionsMainContainerTableFlowRule = GetRule(NTableFlowPanel.NTableFlowPanelSchema, optionsMainContainerTableFlowContext);
            // The table flow fills the width and uses 30 spacing in both directions, matching the
            // 30 padding of the software version panel.
            optionsMainContainerTableFlowRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill, true);
            optionsMainContainerTableFlowRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            optionsMainContainerTableFlowRule.Set(NTableFlowPanel.VerticalSpacingProperty, 30);
            optionsMainContainerTableFlowRule.Set(NTableFlowPanel.HorizontalSpacingProperty, 30);

            NThemingContext optionsMainContentTableFlowContext = CreateUserClassContext("OptionsMainContentTableFlow");
            // The content table flow uses 50 horizontal and 10 vertical spacing, left placement,
            // and a 10 top margin. Columns therefore sit farther apart than rows.
            NThemeRule optionsMainContentTableFlowRule = GetRule(NTableFlowPanel.NTableFlowPanelSchema, optionsMainContentTableFlowContext);
            optionsMainContentTableFlowRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsMainContentTableFlowRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            optionsMainContentTableFlowRule.Set(NTableFlowPanel.VerticalSpacingProperty, 10);
            optionsMainContentTableFlowRule.Set(NTableFlowPanel.HorizontalSpacingProperty, 50);
            optionsMainContentTableFlowRule.Set(NWidget.MarginsProperty, new NMargins(0, 10, 0, 0));


            //Options Main Content
            NThemingContext optionsMainContentContext = CreateUserClassContext("OptionsMainContent");
            // Content stacks sit at the left and fill vertically, with 10 between items.
            NThemeRule optionsMainContentRule = GetRule(NStackPanel.NStackPanelSchema, optionsMainContentContext);
            optionsMainContentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsMainContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            optionsMainContentRule.Set(NStackPanel.VerticalSpacingProperty, 10);

            //green button content
            NThemingContext scheduleAndSaveContentContext = CreateUserClassContext("ScheduleAndSaveContent");
            // The stack panel for the schedule and save content uses 15 horizontal spacing and a
            // 200 minimum width.
            NThemeRule scheduleAndSaveContentRule = GetRule(NStackPanel.NStackPanelSchema, scheduleAndSaveContentContext);
            scheduleAndSaveContentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            scheduleAndSaveContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            scheduleAndSaveContentRule.Set(NStackPanel.HorizontalSpacingProperty, 15);
            scheduleAndSaveContentRule.Set(NBoxElement.MinWidthProperty, 200);

            //Label
            NThemeRule optionsLabelRule = GetRule(CH5Label.CH5LabelSchema, CreateUserClassContext("OptionsGreyText"), optionsMainContainerDescendantContext);
            // Grey text labels apply only when they are descendants of OptionsMainContainer. The
            // same class used elsewhere gets no styling from this rule.
            optionsLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsLabelRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.LightGrey));

            // The dark grey style is declared three times, once each for NLabel, CH5Label and
            // CH4Label, with identical values. Any change to it must be repeated in all three
            // rules.
            NThemeRule optionsLabelRuleDark = GetRule(NLabel.NLabelSchema, CreateUserClassContext("OptionsDarkgreyText"), optionsMainContainerDescendantContext);
            optionsLabelRuleDark.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsLabelRuleDark.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));

            NThemeRule optionsLabelRuleDarkH5 = GetRule(CH5Label.CH5LabelSchema, CreateUserClassContext("OptionsDarkgreyText"), optionsMainContainerDescendantContext);
            optionsLabelRuleDarkH5.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionsLabelRuleDarkH5.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));

            NThemeRule optionslabelRuleDarkH4 = GetRule(CH4Label.CH4LabelSchema, CreateUserClassContext("OptionsDarkgreyText"), optionsMainContainerDescendantContext);
            optionslabelRuleDarkH4.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            optionslabelRuleDarkH4.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));

            //email options textbox
            NThemingContext optionsEmailTextBoxContext = CreateUserClassContext("OptionsEmailTextBox");
            // Equal minimum and maximum widths fix the email text box at 500 wide, and it is at
            // least 170 tall.
            NThemeRule optionsEmailTextBoxRule = GetRule(CTextBox.CTextBoxSchema, optionsEmailTextBoxContext);
            optionsEmailTextBoxRule.Set(NBoxElement.MaxWidthProperty, 500);
            optionsEmailTextBoxRule.Set(NBoxElement.MinWidthProperty, 500);
            optionsEmailTextBoxRule.Set(NBoxElement.MinHeightProperty, 170);
        }

        #endregion

        #region PaginationTheme

        /// <summary>
        /// Virtual entry point so a derived theme can replace or extend the pagination styles.
        /// </summary>
        protected virtual void CreatePaginationTheme()
        {
            CreatePaginationStyles();
        }

        private void CreatePaginationStyles()
        {
            NThemingContext paginationContainerContext = CreateUserClassContext("PaginationButtons");
            // The pagination strip is a stack panel with 25 horizontal spacing, capped at 45 high.
            NThemeRule customStackPanelRule = GetRule(NStackPanel.NStackPanelSchema, paginationContainerContext);
            customStackPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 25);
            customStackPanelRule.Set(NBoxElement.MaxHeightProperty, 45);

            // Rules built on this descendant context reach text boxes and labels at any depth
            // inside the PaginationButtons container.
            NThemingContext textBoxContainerContext = CreateDescendantOfUserClassContext("PaginationButtons");
            NThemeRule customNTextBoxRule = GetRule(NTextBox.NTextBoxSchema, textBoxContainerContext);
            customNTextBoxRule.Set(NBoxElement.BorderThicknessProperty, new NMargins( 1));
            // The text box gets a 1 border and a -7 left margin, and the MaxPage label below gets
            // a -7 right margin. If the two sit next to each other in the 25-spaced strip, the gap
            // between them drops to 18 and they read as one unit.
            customNTextBoxRule.Set(NWidget.MarginsProperty, new NMargins(-7, 0, 0, 0));
            // Padding uses SmallFontSize horizontally and 5 vertically. The rounded border call
            // receives the primary color, 6 and 5.
            Padding(customNTextBoxRule, new NMargins(SmallFontSize, 5));
            RoundedBorder(customNTextBoxRule, ThemeColors.Primary, 6, 5);

            // The separator label's rule applies only in the normal look state. It is raised by a
            // -4 top margin, drawn in the primary color without a border, and set in semi-bold at
            // H2Size.
            NThemeRule labelRule = GetRule(NLabel.NLabelSchema, NormalLookState, CreateUserClassContext("Separator"), textBoxContainerContext);
            labelRule.Set(NWidget.MarginsProperty, new NMargins(0, -4, 0, 0));
            TextFill(labelRule, ThemeColors.Primary);
            ClearBorderAndBorderThickness(labelRule);
            DefaultSemiBoldFont(labelRule, H2Size);

            NThemeRule maxPageRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("MaxPage"), textBoxContainerContext);
            // The maximum-page label is white semi-bold text on a fixed grey background.
            // NMargins(8, 0) pads it by 8 and 0.
            maxPageRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(new NColor(179, 179, 179)));
            maxPageRule.Set(NBoxElement.PaddingProperty, new NMargins(8, 0));
            maxPageRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, -7, 0));
            RoundedBorder(maxPageRule);
            DefaultSemiBoldFont(maxPageRule, NormalFontSize);
            TextFill(maxPageRule, NColor.White);

            NThemingContext paginationPageNumberContainerContext = CreateUserClassContext("PaginationPageNumberContainer");
            // Page number items sit only 5 apart, much closer than the 25 spacing of the outer
            // pagination strip.
            NThemeRule paginationPageNumberContainerRule = GetRule(NStackPanel.NStackPanelSchema, paginationPageNumberContainerContext);
            paginationPageNumberContainerRule.Set(NStackPanel.HorizontalSpacingProperty, 5);
            
        }
        
        #endregion

        #region PhotoControlTheme

        /// <summary>
        /// Virtual entry point so a derived theme can replace or extend the photo control styles.
        /// </summary>
        protected virtual void CreatePhotoControlTheme()
        {
            CreatePhotoControlStyles();
        }

        private void CreatePhotoControlStyles()
        {
            // One size drives the picture panel's width and height limits and the border argument
            // below. Changing it resizes all of them together.
            double width = 172;

            NThemingContext photoControlMainPanelContext = CreateUserClassContext("PhotoControlMainPanel");
            // The main panel fills the width with 10 vertical spacing. UniformWidths None lets
            // each child keep its own width.
            NThemeRule photoControlMainPanelRule = GetRule(NStackPanel.NStackPanelSchema, photoControlMainPanelContext);
            photoControlMainPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            photoControlMainPanelRule.Set(NStackPanel.VerticalSpacingProperty, 10);
            photoControlMainPanelRule.Set(NStackPanel.UniformWidthsProperty, ENUniformSize.None);

            NThemingContext photoControlPicturePanelContext = CreateUserClassContext("PhotoControlPicturePanel");
            NThemeRule photoControlPicturePanelRule = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, photoControlPicturePanelContext);
            // Equal minimum and maximum values in both directions fix the picture panel at 172 by
            // 172, centered.
            photoControlPicturePanelRule.Set(NBoxElement.MinWidthProperty, width);
            photoControlPicturePanelRule.Set(NBoxElement.MaxWidthProperty, width);
            photoControlPicturePanelRule.Set(NBoxElement.MinHeightProperty, width);
            photoControlPicturePanelRule.Set(NBoxElement.MaxHeightProperty, width);
            photoControlPicturePanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            photoControlPicturePanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
            // The white filled border receives width / 2 twice, which is 86 for a width of 172,
            // half the panel's side. Its thickness is 3 on each edge.
            Border(photoControlPicturePanelRule, NBorder.CreateFilledBorder(NColor.White, width / 2, width / 2));
            photoControlPicturePanelRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(3));

            NThemingContext photoControlPlaceHolderPictureContext = CreateUserClassContext("PhotoControlPlaceHolderPicture");
            NThemeRule photoControlPlaceHolderPictureRule = GetRule(NImageBox.NImageBoxSchema, photoControlPlaceHolderPictureContext);
         
            // The placeholder image fills the fixed 172 panel, with a preferred size of 100 by
            // 100.
            photoControlPlaceHolderPictureRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            photoControlPlaceHolderPictureRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            photoControlPlaceHolderPictureRule.Set(NBoxElement.PreferredWidthProperty, 100);
            photoControlPlaceHolderPictureRule.Set(NBoxElement.PreferredHeightProperty, 100);
        }


        #endregion
        #region Playback theme
        public void CreatePlayBackTheme()
        {
            // The sub-steps run in this order and each fetches its own rules. The controller step
            // also calls CreateMediaButtonStyles last.
            CreatePlayBackHeaderTheme();
            CreatePlayBackLayoutTheme();
            CreatePlayBackControllerTheme();
            CreatePlayBackTimeLineTheme();
            CreateExportVideoTheme();
        }

        private void CreateExportVideoTheme()
        {
            NThemingContext playBackExportVideoContext = CreateUserClassContext("PlayBackExportVideo");
            // The export video stack fills its host in both directions.
            NThemeRule playBackExportVideoRule = GetRule(NStackPanel.NStackPanelSchema, playBackExportVideoContext);
            playBackExportVideoRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            playBackExportVideoRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);

            // Image boxes that are direct children of PlayBackExportVideo are fixed at 90 by 90,
            // because their minimum and maximum sizes are equal.
            NThemeRule exportVideoImageButtonRule = GetRule(NImageBox.NImageBoxSchema, CreateChildOfUserClassContext("PlayBackExportVideo"));
            exportVideoImageButtonRule.Set(NBoxElement.MinHeightProperty, 90);
            exportVideoImageButtonRule.Set(NBoxElement.MaxHeightProperty, 90);
            exportVideoImageButtonRule.Set(NBoxElement.MinWidthProperty, 90);
            exportVideoImageButtonRule.Set(NBoxElement.MaxWidthProperty, 90);

        }
        private void CreatePlayBackTimeLineTheme()
        {
        }

        void CreatePlayBackControllerTheme()
        {
            //define thmeing contexts
            NThemingContext playBackController = CreateUserClassContext("PlayBackController");
            // Equal minimum and maximum heights fix the controller bar at 45 tall. It is centered
            // horizontally on a light grey background.
            NThemeRule dockPanelRule = GetRule(NDockPanel.NDockPanelSchema, playBackController);
            dockPanelRule.Set(NBoxElement.MaxHeightProperty, 45);
            dockPanelRule.Set(NBoxElement.MinHeightProperty, 45);
            dockPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            Background(dockPanelRule, ThemeColors.LightestGrey);

            NThemingContext playBackControllerDescendant = CreateChildOfUserClassContext("PlayBackController");
            // Despite its variable name, this context matches direct children only. Combined with
            // the first-child state, it styles just the first stack panel in the controller,
            // giving it 15 spacing and padding of SystemLargeSpacing and SmallFontSize.
            NThemeRule stackPanelRule = GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, playBackControllerDescendant);
          
            stackPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 15);
            stackPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SmallFontSize));


            // Matches a pair box that is the first child of a stack panel, where that stack panel
            // is itself the first child of the controller. SmallFontSize is used as the gap
            // between the two parts of the pair box.
            NThemeRule repeatButtonRule = GetRule(NPairBox.NPairBoxSchema, CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
                                        IsFirstChildState, playBackControllerDescendant);
            repeatButtonRule.Set(NPairBox.SpacingProperty, SmallFontSize);

            // The same path but with the pair box as the last child. It gets margins of 15 and 0
            // to set it apart from its siblings.
            NThemeRule playButtonRule = GetRule(NPairBox.NPairBoxSchema, IsLastChildState, CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
                                        IsFirstChildState, playBackControllerDescendant);
            playButtonRule.Set(NWidget.MarginsProperty, new NMargins(15, 0));

            // Media button rules are added after the controller rules, inside this method rather
            // than in CreatePlayBackTheme.
            CreateMediaButtonStyles();

        }
        #endregion
    }
}
