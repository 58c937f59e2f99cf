/*
 * Registers the theme rules for the hierarchy view, the holiday screens, the home image circle,
 * the linked-cardholder boxes, the loader overlays and the main tab. Every method follows one
 * pattern: it builds theming contexts or states from user class names, fetches a rule for a widget
 * schema through GetRule, and sets properties on it directly or through helpers such as Padding,
 * Border and TextFill. Variables like rule are reassigned many times, so each Set call applies to
 * the rule fetched most recently above it.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		protected virtual void CreateHyerarchyTheme()
		{
			NLinearGradientFill nLinearGradientFill = new NLinearGradientFill
			{
				GradientStops = new NGradientStopCollection()
			};
			// Two stops make the fill solid LighterGrey over the first 96% of the gradient, then
			// fade it to transparent between 96% and 99%. The fill is shared by the normal item
			// border below and is the starting point for the Active item border.
			nLinearGradientFill.GradientStops.Add(new NGradientStop(0.9599999785423279, ThemeColors.LighterGrey));
			nLinearGradientFill.GradientStops.Add(new NGradientStop(0.9900000095367432, NColor.Transparent));
			CreateUserClassContext("HierarchySession");
			// This context matches anything nested inside a HierarchySession container. It is
			// reused for the AutoCompleteContainer, last-child and first-CH2Label rules.
			NThemingContext nThemingContext = CreateDescendantOfUserClassContext("HierarchySession");
			NThemingContext themingContext = CreateUserClassContext("HierarchyItem");
			NThemeRule rule = GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, nThemingContext);
			// Stack panels with the AutoCompleteContainer class inside a hierarchy session stretch
			// to the full width available.
			rule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AutoCompleteContainer"), nThemingContext);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit, true);
			rule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, nThemingContext);
			rule.Set(NBoxElement.MinHeightProperty, 29.0);
			// The normal and Active item rules both use itemMargin, so selecting an item does not
			// shift it. Margins run left, top, right, bottom, and bottom is 0, so stacked items
			// are spaced by one itemMargin each.
			double itemMargin = ThemeConstants.Hierarchy.HierarchyItemMargin;
			rule = GetRule(NUserPanel.NUserPanelSchema, themingContext);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit, true);
			rule.Set(NBoxElement.PreferredWidthProperty, 280.0);
			rule.Set(NBoxElement.MinHeightProperty, ThemeConstants.Hierarchy.HierarchyItemHeight);
			rule.Set(NBoxElement.PreferredHeightProperty, ThemeConstants.Hierarchy.HierarchyItemHeight);
			rule.Set(NWidget.MarginsProperty, new NMargins(itemMargin, itemMargin, itemMargin, 0.0));
			rule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
			rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(nLinearGradientFill, new NStroke(ThemeColors.LightGrey), new NStroke(1.0, NColor.Transparent), 6.0, 6.0), true);
			// The thickness is (left 0, top 0, right 1, bottom 6), so the border shows only as a
			// 1-wide right edge and a 6-high bottom band.
			rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0.0, 0.0, 1.0, 6.0), true);
			rule = GetRule(NWidget.NWidgetSchema, CreateChildOfUserClassContext("HierarchyItem"));
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			NBorder nBorder = NBorder.CreateFilledBorder(ThemeColors.Primary);
			nBorder.SetRadiuses(6.0);
			// Active items get a border whose fill is built from the shared gradient, so it has
			// the same stops, with a 2-wide Primary outer stroke in place of LightGrey. Thickness
			// and margins repeat the normal item values, so the item keeps its size when
			// highlighted.
			rule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("Active"), themingContext);
			rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(new NLinearGradientFill(nLinearGradientFill), new NStroke(2.0, ThemeColors.Primary), new NStroke(1.0, NColor.Transparent), 6.0, 6.0), true);
			rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0.0, 0.0, 1.0, 6.0), true);
			rule.Set(NWidget.MarginsProperty, new NMargins(itemMargin, itemMargin, itemMargin, 0.0));
			double badgeHeight = 22.0;
			// A single badgeBorder is shared by the HierarchyCounter label rule and the
			// HierarchyStateIcon image rule, so both badges get the same pill outline.
			NBorder badgeBorder = NBorder.CreateFilledBorder(ThemeColors.LighterGrey);
			// Half of badgeHeight as the radius, 22 / 2 = 11, rounds the ends of the counter and icon
			// badges into a pill shape.
			badgeBorder.SetRadiuses(badgeHeight / 2.0);
			rule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("HierarchyCounter"));
			Border(rule, badgeBorder);
			BorderThickness(rule, new NMargins(1.0));
			Padding(rule, new NMargins(1.0, 0.0));
			Margins(rule, NMargins.Zero);
			TextFill(rule, ThemeColors.White);
			Background(rule, NColor.White);
			rule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext("HierarchyStateIcon"));
			Border(rule, badgeBorder);
			BorderThickness(rule, new NMargins(1.0));
			Padding(rule, new NMargins(2.0, 0.0, 2.0, 3.0));
			Margins(rule, NMargins.Zero);
			Background(rule, NColor.White);
			// Setting both the min and max width and height to imageSize fixes hierarchy item
			// images at 50 by 50, whatever the size of the source image.
			double imageSize = 50.0;
			NThemeRule rule2 = GetRule(NStackPanel.NStackPanelSchema, CreateChildOfUserClassContext("HierarchyItem"));
			Padding(rule2, new NMargins(5.0));
			// InParentContext moves the match up one level, so this targets image boxes whose
			// parent is a direct child of a HierarchyItem, such as the padded stack panel styled
			// just above.
			NThemeRule rule3 = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateChildOfUserClassContext("HierarchyItem"));
			rule3.Set(NBoxElement.MinWidthProperty, imageSize);
			rule3.Set(NBoxElement.MinHeightProperty, imageSize);
			rule3.Set(NBoxElement.MaxWidthProperty, imageSize);
			rule3.Set(NBoxElement.MaxHeightProperty, imageSize);
			rule3.Set(NBoxElement.PaddingProperty, new NMargins(8.0, 8.0, 0.0, 8.0));
			NThemeRule rule4 = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfUserClassContext("HierarchyItem"));
			DefaultFont(rule4, 11.0, ENFontStyle.Regular, true);
			// The first CH2Label inside a hierarchy session becomes a header strip at least 50
			// high, with dark text on the lightest grey.
			NThemeRule rule5 = GetRule(CH2Label.CH2LabelSchema, IsFirstChildState, nThemingContext);
			rule5.Set(NBoxElement.MinHeightProperty, 50.0);
			TextFill(rule5, ThemeColors.DarkestGrey);
			Background(rule5, ThemeColors.LightestGrey);
			rule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HierarchyMainPanel"));
			rule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
			NThemingContext themingContext2 = CreateChildOfUserClassContext("HierarchyMainPanel");
			// The first stack panel directly under HierarchyMainPanel acts as its header. Its
			// padding is 30 horizontal and 15 vertical, and labels inside it get a 12pt semibold
			// font.
			NThemeRule rule6 = GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, themingContext2);
			rule6.Set(NBoxElement.MinHeightProperty, 50.0);
			rule6.Set(NBoxElement.PaddingProperty, new NMargins(30.0, 15.0));
			rule6 = GetRule(NLabel.NLabelSchema, InParentContext, IsFirstChildState, themingContext2);
			DefaultSemiBoldFont(rule6, 12.0, ENFontStyle.Regular, true);
			NThemingContext themingContext3 = CreateUserClassContext("HierarchySessionHeader");
			NThemeRule rule7 = GetRule(NStackPanel.NStackPanelSchema, themingContext3);
			// The session header has a minimum height of 99 and draws only a 2-high bottom line,
			// because its thickness is (0, 0, 0, 2).
			rule7.Set(NBoxElement.MinHeightProperty, 99.0);
			Background(rule7, NColor.White);
			Border(rule7, NBorder.CreateFilledBorder(ThemeColors.LightestGrey));
			BorderThickness(rule7, new NMargins(0.0, 0.0, 0.0, 2.0));
			Padding(rule7, new NMargins(15.0));
			// This rule has no user class, so it narrows every splitter thumb in its normal look
			// to exactly 2 wide (min and max both 2), drawn as a LightGrey divider line.
			NThemeRule rule8 = GetRule(NSplitterThumb.NSplitterThumbSchema, NormalLookState);
			rule8.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);
			rule8.Set(NBoxElement.MaxWidthProperty, 2.0);
			rule8.Set(NBoxElement.MinWidthProperty, 2.0);
			NThemingContext themingContext4 = CreateUserClassContext("HardwareNoDevicesSelected");
			NThemeRule rule9 = GetRule(NStackPanel.NStackPanelSchema, themingContext4);
			Margins(rule9, new NMargins(15.0));
			NThemingContext themingContext5 = CreateChildOfUserClassContext("HardwareNoDevicesSelected");
			// CH2Labels directly inside the no-devices placeholder fill it in both directions on a
			// white background, inside the 15 margin set on the container.
			rule9 = GetRule(CH2Label.CH2LabelSchema, themingContext5);
			rule9.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule9.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule9.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), true);
		}

		private void CreateHolidayTheme()
		{
			// All the rules are fetched first and configured afterwards. Each Set call names its
			// own rule variable, so the order of the calls below does not matter.
			NThemeRule rule = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("HolidayActionBar"));
			NThemeRule rule2 = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("HolidayButtonsActionBar"));
			NThemeRule rule3 = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("HolidayDarkSectionPadding"));
			NThemeRule rule4 = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("HolidayPadding"));
			NThemeRule rule5 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("AssignedCellWidth"));
			NThemeRule rule6 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("HolidayCellWidth"));
			NThemeRule rule7 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("HolidayTypeCellWidth"));
			NThemeRule rule8 = GetRule(NWidget.NWidgetSchema, CreateUserClassContext("HolidayIcon"));
			// The two-value NMargins means 30 horizontal and 10 vertical. The buttons action bar
			// also places its children 6 apart.
			Padding(rule2, new NMargins(30.0, 10.0));
			rule2.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 6.0);
			Padding(rule, new NMargins(25.0, 10.0));
			Padding(rule3, new NMargins(30.0, 15.0));
			Padding(rule4, new NMargins(40.0, 15.0));
			// Minimum widths for the assignment, holiday-type and holiday table cells: 720, 190
			// and 110.
			MinimumWidth(rule5, 720.0);
			MinimumWidth(rule7, 190.0);
			MinimumWidth(rule6, 110.0);
			PreferredSize(rule8, 15.0, 15.0);
			NThemeRule rule9 = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("HolidayDatePairBoxPadding"));
			rule9.Set(NPairBox.SpacingProperty, 5.0);
			// The date pair box gets only a top padding of 23, with 5 spacing between its two
			// parts.
			Padding(rule9, new NMargins(0.0, 23.0, 0.0, 0.0));
		}

		private void CreateHomeTheme()
		{
			NThemingContext themingContext = CreateUserClassContext("HomeImageContainer");
			NThemingContext themingContext2 = CreateUserClassContext("HomeDefaultImage");
			NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema, themingContext);
			// Equal minimum and maximum sizes fix the container at 200 by 200. Corner radii of
			// 100, half of 200, turn its transparent border into a circle.
			rule.Set(NBoxElement.MinWidthProperty, 200.0);
			rule.Set(NBoxElement.MinHeightProperty, 200.0);
			rule.Set(NBoxElement.MaxHeightProperty, 200.0);
			rule.Set(NBoxElement.MaxWidthProperty, 200.0);
			rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Transparent, 100.0, 100.0));
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			NThemeRule rule2 = GetRule(NImageBox.NImageBoxSchema, themingContext2);
			rule2.Set(NWidget.MarginsProperty, new NMargins(0.0, 10.0, 0.0, 0.0));
			NThemeRule rule3 = GetRule(NLabel.NLabelSchema, InParentContext, themingContext);
			// Labels whose parent is the image container get a top padding of -11 and a right
			// padding of 7, so the label sits higher than its normal slot.
			rule3.Set(NBoxElement.PaddingProperty, new NMargins(0.0, -11.0, 7.0, 0.0), true);
		}

		protected virtual void CreateLinkCardHolderTheme()
		{
			NThemingContext style = CreateContext(delegate (NSelectorBuilder sb)
			{
				_ = sb.UserClass("LinkCardHolderGreyBox");
			});
			NThemingContext style2 = CreateContext(delegate (NSelectorBuilder sb)
			{
				_ = sb.UserClass("LinkCardHolderTextBox");
			});
			NThemeRule rule = GetRule(NBoxElement.NBoxElementSchema, style);
			// Grey boxes use the lightest grey background. The next rule adds the
			// LinkCardHolderBlackBox context and sets DarkerGrey for the elements it matches.
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
			rule = GetRule(NBoxElement.NBoxElementSchema, style, CreateUserClassContext("LinkCardHolderBlackBox"));
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkerGrey));
			// The LinkedWithLabel label is matched two parent levels above a grey-box context, and
			// it gets white text.
			NThemeRule rule2 = GetRule(NLabel.NLabelSchema, CreateUserClassContext("LinkedWithLabel"), InParentContext, InParentContext, style);
			TextFill(rule2, ThemeColors.White);
			NThemeRule rule3 = GetRule(NBoxElement.NBoxElementSchema, style2);
			// Equal minimum and maximum widths pin the link text box at 220.
			rule3.Set(NBoxElement.MaxWidthProperty, 220.0);
			rule3.Set(NBoxElement.MinWidthProperty, 220.0);
		}

		protected virtual void CreateLoaderTheme()
		{
			// Registers the regular loader styles first, then the lazy loader styles.
			CreateLoaderStyles();
			CreateLazyLoaderStyles();
		}

		protected virtual void CreateLoaderStyles()
		{
			NThemingContext themingContext = CreateUserClassContext("LoaderControl");
			NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema, themingContext);
			// NColor(NColor.Black, 120) is black with alpha 120 out of 255, so the loader panel
			// dims the content behind it without hiding it.
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(new NColor(NColor.Black, 120)));
			NThemingContext themingContext2 = CreateDescendantOfUserClassContext("LoaderControl");
			rule = GetRule(CH1Label.CH1LabelSchema, themingContext2);
			rule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			TextFill(rule, new NColor(249, 104, 43));
			DefaultFont(rule, 11.0, ENFontStyle.Bold);
			rule = GetRule(NImageBox.NImageBoxSchema, themingContext2);
			// The loader image is 116 by 116, with 12 of space above and below it.
			PreferredSize(rule, 116.0, 116.0);
			Margins(rule, new NMargins(0.0, 12.0));
			rule = GetRule(NLabel.NLabelSchema, themingContext2);
			rule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			TextFill(rule, new NColor(58, 58, 58));
			rule = GetRule(NLabel.NLabelSchema, themingContext2);
			rule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleCenter);
			TextFill(rule, new NColor(63, 139, 193));
		}

		private void CreateLazyLoaderStyles()
		{
			// This method keys on user class states rather than contexts, and applies the
			// LazyLoader background with a corner radius of 27.
			NThemingState state = CreateUserClassState("LazyLoaderContainer");
			NThemeRule rule = GetRule(NWidget.NWidgetSchema, state);
			Background(rule, ThemeColors.LazyLoader);
			NBorder nBorder = new NBorder();
			nBorder.SetRadiuses(27.0);
			Border(rule, nBorder);
			NThemingState state2 = CreateUserClassState("GridView.Big");
			// Lazy loader containers two parent levels below a GridView.Big element get a larger
			// radius, 52.5. The rule works on a DeepClone rather than the border already passed to
			// the base rule.
			rule = GetRule(NWidget.NWidgetSchema, state, InParentContext, InParentContext, state2);
			nBorder = (NBorder)nBorder.DeepClone();
			nBorder.SetRadiuses(52.5);
			Border(rule, nBorder);
		}

		private void CreateMainTabTheme()
		{
			// Registers the main tab body styles, then its header styles, then its split header
			// styles.
			CreateMainTabStyles();
			CreateMainTabHeaderStyles();
			CreateMainTabSplitHeaderStyles();
		}
	}
}
