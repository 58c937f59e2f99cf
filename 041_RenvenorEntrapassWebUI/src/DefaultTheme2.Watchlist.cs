/*
 * Defines the styling rules for the watchlist area of the web UI, as part of the DefaultTheme2
 * theme. Each method follows the same pattern: it builds a selector context from a user class
 * name, gets a rule for a widget schema through GetRule, and then sets property values on that
 * rule. The sizes and colours come from theme members such as SmallFontSize, SystemLargeSpacing
 * and ThemeColors, so changing those members restyles every element here at once. The methods
 * build no widget trees and keep no state between calls, apart from the rules they register on the
 * theme.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
  /// <summary>
  /// DefaultTheme2 class
  /// </summary>
  public partial class DefaultTheme2 : NWindows8Theme
  {
    #region Protected Methods

    /// <summary>
    /// Styles the outer watchlist container and its header. The header rules are keyed by user
    /// class names, so widgets only pick them up when their user class is set to exactly
    /// "WatchListContainer", "WatchListHeader" or "WatchListHeaderFirstLine".
    /// </summary>
    protected virtual void CreateWatchlistSectionTheme()
    {
      // Root Styles
      var watchListRoot = GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("WatchListContainer"));
      // The container has a fixed preferred width of 300 and stretches to fill both directions. A
      // bare NBorder is assigned so the container's border comes from this rule rather than from
      // the inherited theme.
      watchListRoot.Set(NBoxElement.PreferredWidthProperty, 300.0);
      watchListRoot.Set(NBoxElement.BorderProperty, new NBorder());
      watchListRoot.Set(NBoxElement.PaddingProperty, new NMargins(0, 7, -1, -1));
      // The negative top margin of 7 is matched by the top padding of 7 set just above, so the
      // dark grey box extends 7 units upward while its content stays where it would be with
      // neither setting.
      watchListRoot.Set(NWidget.MarginsProperty, new NMargins(0, -7, 0, 0));
      watchListRoot.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
      watchListRoot.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListRoot.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));


      // Header
      var watchListHeaderContexts = this.CreateUserClassContext("WatchListHeader");
      var watchListHeaderFirstLineContexts = this.CreateUserClassContext("WatchListHeaderFirstLine");

      var watchListHeaderRule = GetRule(NStackPanel.NStackPanelSchema, watchListHeaderContexts);
      watchListHeaderRule.Set(NBoxElement.PaddingProperty, new NMargins(7, 0, 0, 0));
      // TextFill applies the control colour as the text fill for the header stack panel.
      TextFill(watchListHeaderRule, Colors.Control);

      var watchListHeaderFirstLineRule = GetRule(NStackPanel.NStackPanelSchema, watchListHeaderFirstLineContexts);
      watchListHeaderFirstLineRule.Set(NBoxElement.PreferredHeightProperty, 36.0);
      // The first header line has a fixed preferred height of 36, with only 1 unit of right
      // padding.
      watchListHeaderFirstLineRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 1, 0));

      //Full Screen Button
      var childOfWatchListFirstLine = this.CreateChildOfUserClassContext("WatchListHeaderFirstLine");

      var buttonLabelRule = GetRule(NLabel.NLabelSchema, childOfWatchListFirstLine);
      // The 25-unit left padding pushes label text to the right within the header line.
      buttonLabelRule.Set(NBoxElement.PaddingProperty, new NMargins(25, 2, 0, 5));

      // Gives the header-line button a flat look: transparent background, white text, no padding
      // and zero border thickness. It is pinned to the top-right corner of the line.
      var watchListClearFiltersRule = GetRule(NButton.NButtonSchema, childOfWatchListFirstLine);
      watchListClearFiltersRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
      watchListClearFiltersRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
      watchListClearFiltersRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0));
      watchListClearFiltersRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
      watchListClearFiltersRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
      watchListClearFiltersRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
    }

    /// <summary>
    /// Styles the inner parts of the watchlist: the header button strip, the centre panel, the
    /// event rows, the collapsible system groups and the empty-state placeholder. Most panels fit
    /// horizontally and share the LightestGrey background, so the separate panels read as one
    /// surface.
    /// </summary>
    protected virtual void CreateWatchlistTheme()
    {
      // Header panel
      var watchListHeaderPanelContexts = this.CreateUserClassContext("WatchListHeaderPanel");
      var watchListHeaderPanelRule = GetRule(NStackPanel.NStackPanelSchema, watchListHeaderPanelContexts);
      watchListHeaderPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListHeaderPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 5.0);
      watchListHeaderPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(15));
      watchListHeaderPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

      // Header panel buttons
      var watchListHeaderButtonRule = GetRule(
        CSectionButton.CSectionButtonSchema,
        InParentContext,
        watchListHeaderPanelContexts);
      // Min height and preferred height are both SecondaryButtonSize, so these buttons do not
      // shrink below the secondary button size. Clearing FocusDecoratorProperty removes the focus
      // decoration from them.
      watchListHeaderButtonRule.Set(NBoxElement.MinHeightProperty, SecondaryButtonSize);
      watchListHeaderButtonRule.Set(NBoxElement.PreferredHeightProperty, SecondaryButtonSize, true);
      watchListHeaderButtonRule.Set(NBoxElement.PreferredWidthProperty, 120.0);
      watchListHeaderButtonRule.Set(NBoxElement.FocusDecoratorProperty, null);
      watchListHeaderButtonRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);

      // Center watchlist panel
      var watchListMainPanelContexts = this.CreateUserClassContext("WatchListCenterPanel");
      // The centre panel is an NSingleVisiblePanel, which shows one child at a time. Its
      // background matches the header panel.
      var watchListCenterPanelRule = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, watchListMainPanelContexts);
      watchListCenterPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListCenterPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
      watchListCenterPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

      // No item label
      var watchListInnerLabelContexts = this.CreateUserClassContext("WatchListNoItemLabel");
      var watchListInnerLabelRule = GetRule(NLabel.NLabelSchema, watchListInnerLabelContexts);
      watchListInnerLabelRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkGrey));
      watchListInnerLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

      // Event items
      var eventLabelBorderCorners = new NBorderCorner();
      eventLabelBorderCorners.SetInnerRadiuses(SmallFontSize);
      eventLabelBorderCorners.SetOuterRadiuses(SmallFontSize);

      // NBorder has eight corner slots, two per physical corner, one for each adjacent side.
      // Setting all eight rounds every corner of the event row. Each slot gets its own deep clone,
      // so no NBorderCorner instance is shared between slots.
      var eventLabelBoxBorder = NBorder.CreateFilledBorder(NColor.Transparent);
      eventLabelBoxBorder.RightTopCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.RightBottomCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.BottomRightCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.TopRightCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.LeftTopCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.LeftBottomCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.TopLeftCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.BottomLeftCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();

      // Root of an evnt row
      var watchListEventItemRootContexts = this.CreateUserClassContext("WatchListEventItem");
      // The event row rule is declared on NWidgetSchema, so any widget type carrying the
      // "WatchListEventItem" class gets the rounded, LighterGrey box. The 7-unit bottom margin
      // separates consecutive rows.
      var watchListEventItemLabelRule = GetRule(NWidget.NWidgetSchema, watchListEventItemRootContexts);
      watchListEventItemLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListEventItemLabelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));
      watchListEventItemLabelRule.Set(NBoxElement.BorderProperty, eventLabelBoxBorder);
      watchListEventItemLabelRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 7));

      // Event color panel
      eventLabelBoxBorder = NBorder.CreateFilledBorder(NColor.Transparent);
      eventLabelBoxBorder.LeftTopCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.LeftBottomCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.TopLeftCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();
      eventLabelBoxBorder.BottomLeftCorner = (NBorderCorner)eventLabelBorderCorners.DeepClone();

      var watchListEventColorPanelContexts = this.CreateUserClassContext("WatchListEventColorPanel");
      var watchListEventColorPanelRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventColorPanelContexts);
      watchListEventColorPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
      watchListEventColorPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));
      watchListEventColorPanelRule.Set(NBoxElement.BorderProperty, eventLabelBoxBorder);
      // Min and max width are both SmallFontSize, which fixes the strip to the same width as the
      // corner radius. With SmallFontSize = 8, for example, the strip is 8 wide and its left
      // corners have radius 8.
      watchListEventColorPanelRule.Set(NBoxElement.MinWidthProperty, SmallFontSize);
      watchListEventColorPanelRule.Set(NBoxElement.MaxWidthProperty, SmallFontSize);

      // Event time panel
      var watchListEventTimePanelContexts = this.CreateUserClassContext("WatchListEventTimePanel");
      var watchListEventTimePanelRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventTimePanelContexts);
      watchListEventTimePanelRule.Set(NStackPanel.HorizontalSpacingProperty, 5.0);

      // Event date label
      var watchListEventDateLabelContexts = this.CreateUserClassContext("WatchListEventDateLabel");
      var watchListEventDateLabelRule = GetRule(NLabel.NLabelSchema, watchListEventDateLabelContexts);
      watchListEventDateLabelRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkGrey));
      // DefaultFont sets the default font face at SmallFontSize on the date label. The time label
      // below uses the same size but a lighter Grey fill, which keeps the two visually distinct.
      DefaultFont(watchListEventDateLabelRule, SmallFontSize);

      // Event time label
      var watchListEventTimeLabelContexts = this.CreateUserClassContext("WatchListEventTimeLabel");
      var watchListEventTimeLabelRule = GetRule(NLabel.NLabelSchema, watchListEventTimeLabelContexts);
      watchListEventTimeLabelRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
      DefaultFont(watchListEventTimeLabelRule, SmallFontSize);

      // Event description label
      var watchListEventDescLabelContexts = this.CreateUserClassContext("WatchListEventDescLabel");
      var watchListEventDescLabelRule = GetRule(NLabel.NLabelSchema, watchListEventDescLabelContexts);
      // The description label's font size is taken from SystemXSmallSpacing.
      DefaultFont(watchListEventDescLabelRule, SystemXSmallSpacing);

      // Watch list main panel
      var watchListMainPanelRootContexts = this.CreateUserClassContext("WatchListMainPanel");
      var watchListMainPanelRootRule = GetRule(NStackPanel.NStackPanelSchema, watchListMainPanelRootContexts);
      // SystemLargeSpacing is used as the vertical gap between the main panel's stacked children.
      watchListMainPanelRootRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);
      watchListMainPanelRootRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListMainPanelRootRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);

      // Watch list Emty Template panel
      var watchListEmptyTemplatePanelContexts = this.CreateUserClassContext("WatchListEmptyTemplatePanel");
      var watchListEmptyTemplatePanelRule = GetRule(NStackPanel.NStackPanelSchema, watchListEmptyTemplatePanelContexts);
      // The top padding uses SmallFontSize while the other three sides use SystemLargeSpacing.
      watchListEmptyTemplatePanelRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SmallFontSize, SystemLargeSpacing, SystemLargeSpacing));

      // Watch list event list panel
      var watchListEventListPanelContexts = this.CreateUserClassContext("WatchListEventListPanel");
      var watchListEventListPanelRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventListPanelContexts);
      // Top placement keeps the event list at the top of its parent instead of stretching it to
      // the available height.
      watchListEventListPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
      watchListEventListPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListEventListPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

      // Watch list event scroll content
      var watchListEventListScrollContentContexts = this.CreateUserClassContext("WatchListScrollContent");
      var watchListEventListScrollContentRule =
        GetRule(NScrollContent.NScrollContentSchema, watchListEventListScrollContentContexts);
      // A bare border plus zero thickness leaves the scroll content without a visible frame.
      watchListEventListScrollContentRule.Set(NBoxElement.BorderProperty, new NBorder());
      watchListEventListScrollContentRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);

      // Watch list event collapse panel
      var watchListEventListPanelCollapseContexts = this.CreateUserClassContext("WatchListCollapsePanel");
      var watchListEventListPanelCollapseRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventListPanelCollapseContexts);
      watchListEventListPanelCollapseRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      // The collapse panel is indented 15 units on the left. Its children are separated vertically
      // by SmallFontSize.
      watchListEventListPanelCollapseRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 0, 0));
      watchListEventListPanelCollapseRule.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

      // Watch list event system panel
      var watchListEventListPanelSystemContexts = this.CreateUserClassContext("WatchListSystemPanel");
      var watchListEventListPanelSystemRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventListPanelSystemContexts);
      watchListEventListPanelSystemRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 0, 5));
      watchListEventListPanelSystemRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 15));
      watchListEventListPanelSystemRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      // Each system group is framed by a filled LightGrey border. The 15-unit bottom margin spaces
      // it from the next group.
      watchListEventListPanelSystemRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LightGrey));

      //Systems collapse panel
      var watchListExpandCollapseContainerContexts = this.CreateUserClassContext("WatchListExpandCollapseContainer");
      var watchListExpandCollapseContainerRule = GetRule(NStackPanel.NStackPanelSchema, watchListExpandCollapseContainerContexts);
      watchListExpandCollapseContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
      watchListExpandCollapseContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListExpandCollapseContainerRule.Set(NStackPanel.VerticalSpacingProperty, 5.0);
        watchListExpandCollapseContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
      // The container is padded 15 on the left and right and SmallFontSize at the top. Its stacked
      // groups sit 5 units apart.
      watchListExpandCollapseContainerRule.Set(NBoxElement.PaddingProperty, new NMargins(15, SmallFontSize, 15, 0));

      // Watch list event list items panels
      var watchListEventListItemsContexts = this.CreateUserClassContext("WatchListEventItemInformationPanel");
      var watchListEventListItemsRule = GetRule(NStackPanel.NStackPanelSchema, watchListEventListItemsContexts);
      watchListEventListItemsRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      watchListEventListItemsRule.Set(NStackPanel.VerticalSpacingProperty, 3.0);
      // NMargins with a single argument applies SmallFontSize as the padding on all four sides of
      // the item information panel.
      watchListEventListItemsRule.Set(NBoxElement.PaddingProperty, new NMargins(SmallFontSize));

      // Watch list event device name label
      var watchListEventListItemsNameContexts = this.CreateUserClassContext("WatchListEventItemDeviceNameLabel");
      var watchListEventListItemsNameRule = GetRule(NLabel.NLabelSchema, watchListEventListItemsNameContexts);
      watchListEventListItemsNameRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
      // The device name label gets 1 unit of bottom padding, plus a Grey text fill that sets it
      // apart from darker labels.
      watchListEventListItemsNameRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, 1));
      watchListEventListItemsNameRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
    }

    /// <summary>
    /// Styles the "EventCountPill" class on CH1Label as a round badge with white text on the
    /// Primary colour. CreateDefaultFont(H2Size) is called before the rule is built.
    /// </summary>
    private void CreateEventCountIndicatorTheme()
    {
      CreateDefaultFont(H2Size);
      // The diameter is the result of DipExtensions.Px2Dip(20). Setting the corner radius to half
      // of it is what turns the equal-sided box into a circle.
      var diameter = DipExtensions.Px2Dip(20);
      var rounded = new NBorder();
      rounded.SetRadiuses(diameter / 2);
      var eventCountPillContext = CreateUserClassContext("EventCountPill");
      var rule = GetRule(CH1Label.CH1LabelSchema, eventCountPillContext);
      // Main box properties
      rule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
      // Min and max height, and min and max width, are all pinned to the same diameter, so the
      // badge stays a fixed square regardless of text length. Longer counts do not widen it.
      rule.Set(NBoxElement.MinHeightProperty, diameter, true);
      rule.Set(NBoxElement.MaxHeightProperty, diameter, true);
      rule.Set(NBoxElement.MinWidthProperty, diameter);
      rule.Set(NBoxElement.MaxWidthProperty, diameter);
      rule.Set(NBoxElement.BorderProperty, rounded);
      rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));
      // A 1-unit left padding shifts the count text slightly to the right inside the circle.
      rule.Set(NBoxElement.PaddingProperty, new NMargins(1, 0, 0, 0));
      rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
      // The semi-bold font at SmallFontSize is applied last, after the size and colour settings.
      DefaultSemiBoldFont(rule, SmallFontSize);
    }



    /// <summary>
    /// Styles a watchlist menu item: a right-aligned user panel that changes background on
    /// mouse-over, containing a circular white icon holder with a centred icon.
    /// </summary>
    private void CreateWatchListMenuItemTheme()
    {
      var mainPanelContext = CreateUserClassContext("WatchListMenuItemMainPanel");
      var mainPanelRule = GetRule(NUserPanel.NUserPanelSchema, mainPanelContext);
      mainPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
      mainPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));
      // This second rule adds IsMouseOverState to a new context for the same class name. Only
      // while the pointer is over the panel does it replace PrimaryDarker with Primary30Percent.
      var mainCustomPanelMouseOverRule = GetRule(NUserPanel.NUserPanelSchema, IsMouseOverState, CreateUserClassContext("WatchListMenuItemMainPanel"));
      mainCustomPanelMouseOverRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary30Percent));

      // The diameter is the result of DipExtensions.Px2Dip(44). Halving it for the radius makes
      // the icon container a circle, because PreferredSize below gives it equal width and height.
      var diameter = DipExtensions.Px2Dip(44);
      var rounded = new NBorder();
      rounded.SetRadiuses(diameter / 2);

      var mainCustomPanelIconRule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext("WatchListMenuItemIcon"));
      // The icon is capped at SystemLargeSpacing in both directions and centred, so it sits inside
      // the larger circular container with a margin around it.
      mainCustomPanelIconRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
      mainCustomPanelIconRule.Set(NBoxElement.MaxWidthProperty, SystemLargeSpacing);
      mainCustomPanelIconRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      mainCustomPanelIconRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      mainCustomPanelIconRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));

      var mainCustomPanelIconContainerRule = GetRule(NWidget.NWidgetSchema, CreateUserClassContext("WatchListMenuItemIconContainer"));
      PreferredSize(mainCustomPanelIconContainerRule, diameter, diameter);
      mainCustomPanelIconContainerRule.Set(NBoxElement.BorderProperty, rounded);
      mainCustomPanelIconContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), true);
    }

    /// <summary>
    /// Wizard styling is delegated entirely to CreateWizardStyles. Because this method is virtual,
    /// a derived theme can override it to replace or extend that call.
    /// </summary>
    protected virtual void CreateWizardTheme()
    {
      CreateWizardStyles();
    }

    #endregion
  }
}
