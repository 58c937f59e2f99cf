/*
 * Registers the theme's style rules for two pieces of UI: a switch-account panel and a two-sided
 * switch button. CreateSwitchAccountStyles scopes most of its rules to elements inside the
 * "SwitchAccount" user class, covering the header, the root-account link, the autocomplete box and
 * a tree of accounts whose items change with hover, selection and expansion.
 * CreateSwitchButtonTheme styles buttons inside a CSwitchButton: the first and last child get
 * borders rounded only on their outer side, and an "Active" button swaps to a filled background
 * with white text. Disabled variants of each rule use the 30 percent primary color in place of the
 * full primary.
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
    /// <summary>
    /// Builds every rule for the account-switching panel; each GetRule call names a schema plus
    /// context conditions, and most also pass descendantOfUserClass so they only match inside the
    /// "SwitchAccount" container.
    /// </summary>
    private void CreateSwitchAccountStyles()
    {

        // Shared dark gray reused for the separator border, the tree background, its window
        // adorner background and the result container, so these surfaces match.
        var darkColor = NColor.FromRGB(60, 60, 60);
        var contextUserClass = CreateUserClassContext("SwitchAccount");
        
        // NWidget.
        var rule = GetRule(NStackPanel.NStackPanelSchema, contextUserClass);
        // Min and max width are both 353, pinning the panel to a fixed width; the tree item
        // minimum width further down uses the same 353 and should change with it.
        rule.Set(NStackPanel.MaxWidthProperty, 353d);
        rule.Set(NStackPanel.MinWidthProperty, 353d);
        rule.Set(NStackPanel.BorderProperty, new NBorder());
        // The top padding of 7 pairs with the top margin of -7 set next: the panel is pulled up 7
        // units while its content is pushed back down by the same 7.
        rule.Set(NStackPanel.PaddingProperty, new NMargins(-1, 7, -1, -1));
        rule.Set(NStackPanel.MarginsProperty, new NMargins(0, -7, 0, 0));
        rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fill);
        rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);

        // Reused by nearly every later rule in this method to limit it to elements nested under
        // the "SwitchAccount" class.
        var descendantOfUserClass = CreateDescendantOfUserClassContext("SwitchAccount");

        // Header.
        var headerContext = CreateUserClassContext("Header");
        rule = GetRule(NStackPanel.NStackPanelSchema, headerContext, descendantOfUserClass);
        // Equal min and max heights fix the header at 117 units regardless of its content.
        rule.Set(NStackPanel.MinHeightProperty, 117d);
        rule.Set(NStackPanel.MaxHeightProperty, 117d);
        rule.Set(NStackPanel.PaddingProperty, NMargins.Parse("0 0 7 0"));
        this.TextFill(rule, Colors.Control);

        // HeaderFirstLine.

        var headerFirstLineContext = CreateUserClassContext("HeaderFirstLine");
        rule = GetRule(NStackPanel.NStackPanelSchema, headerFirstLineContext, descendantOfUserClass);
        rule.Set(NStackPanel.PaddingProperty, NMargins.Parse("25 0 0 5"));
        rule.Set(NStackPanel.MarginsProperty, NMargins.Parse("0 0 0 9"));

        // Targets buttons nested in the first header line, together with the SwitchAccount scope,
        // so other buttons in the panel keep their own look.
        var descendantOfHeaderFirstLineContext = CreateDescendantOfUserClassContext("HeaderFirstLine");
        var border = new NBorder();
        border.SetRadiuses(5);
        rule = GetRule(NButton.NButtonSchema, descendantOfHeaderFirstLineContext, descendantOfUserClass);
        rule.Set(NButton.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        rule.Set(NButton.TextFillProperty, new NColorFill(NColor.White));
        // The theme's large spacing value serves as both minimum width and height, giving the
        // header button a square minimum footprint.
        rule.Set(NButton.MinWidthProperty, SystemLargeSpacing);
        rule.Set(NButton.MinHeightProperty, SystemLargeSpacing);
        rule.Set(NButton.PaddingProperty, new NMargins(0, 0, 0, 0));
        rule.Set(NButton.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
        rule.Set(NButton.VerticalPlacementProperty, ENVerticalPlacement.Top);
        rule.Set(NButton.BorderThicknessProperty, NMargins.Zero);
        // The border object built above carries corner radii of 5 but the thickness is zero, so
        // only the radius shape matters for this button.
        rule.Set(NButton.BorderProperty, border);

        // Centers the label inside the header button; the selector requires the label to be inside
        // a button, inside HeaderFirstLine, inside SwitchAccount.
        rule = GetRule(NLabel.NLabelSchema, this.CreateDescendantOfTypeContext(NButton.NButtonSchema), descendantOfHeaderFirstLineContext, descendantOfUserClass);
        rule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
        
        //Separator.
        var separatorContext = CreateUserClassContext("Separator");
        // Unlike its neighbors this rule omits descendantOfUserClass, so it applies to any stack
        // panel with the "Separator" class anywhere the theme is used.
        rule = GetRule(NStackPanel.NStackPanelSchema, separatorContext);
        rule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(darkColor));

        var contextUserClassItalic = CreateUserClassContext("Italic");
        // Italic CH3 labels inside the panel get a 25 unit indent, the same offset used by the
        // header line, root-account button and autocomplete container.
        rule = GetRule(CH3Label.CH3LabelSchema, contextUserClassItalic, descendantOfUserClass);
        rule.Set(CH3Label.MarginsProperty, NMargins.Parse("25 0 0 5"));

        // RootAccount.
        var rootAccountContext = CreateUserClassContext("RootAccount");
        // Strips background, padding and border from the root-account button so it renders as a
        // plain text link aligned left and top.
        rule = GetRule(NButton.NButtonSchema, rootAccountContext, descendantOfUserClass);
        rule.Set(NButton.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        rule.Set(NButton.MarginsProperty, NMargins.Parse("25 4 0 8"));
        rule.Set(NButton.PaddingProperty, NMargins.Zero);
        rule.Set(NButton.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
        rule.Set(NButton.VerticalPlacementProperty, ENVerticalPlacement.Top);
        rule.Set(NButton.BorderThicknessProperty, NMargins.Zero);
        
        // Label text inside the root-account button uses the primary color; the mouse-over rule
        // below switches it to light grey.
        rule = GetRule(NLabel.NLabelSchema, InParentContext, rootAccountContext, descendantOfUserClass);
        rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary));
        this.DefaultSemiBoldFont(rule, H4Size, ENFontStyle.Regular, false);

        // AutoCompleteContainer
        var autocompleteContainer = CreateUserClassContext("AutoCompleteContainer");
        rule = GetRule(NStackPanel.NStackPanelSchema, autocompleteContainer, descendantOfUserClass);
        rule.Set(NStackPanel.MarginsProperty, NMargins.Parse("25 0 0 0"));

        rule = GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, InParentContext, autocompleteContainer, descendantOfUserClass);
        // Forces black text in the autocomplete box, which otherwise would inherit the control
        // text fill set on the header and tree.
        rule.Set(NAutoCompleteBox.TextFillProperty, new NColorFill(NColor.Black), true);
        
        // Mouse-over.
        rule = GetRule(NLabel.NLabelSchema, IsMouseOverState, InParentContext, rootAccountContext, descendantOfUserClass);
        rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LightGrey));
        

        // Tree..
        var cc = this.CreateContext(sb =>
        {
            // First child of header line.
            sb.FirstChild();
            sb.DescendantOf();
            sb.UserClass("HeaderFirstLine");
        });

        rule = GetRule(NStackPanel.NStackPanelSchema, cc, descendantOfUserClass);
        rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
        rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Top);

        // NTreeView.
        rule = GetRule(NTreeView.NTreeViewSchema, descendantOfUserClass);
        rule.Set(NTreeView.PaddingProperty, NMargins.Parse("5 25 0 0"));
        rule.Set(NTreeView.BackgroundFillProperty, new NColorFill(darkColor));
        // Setting the inner adorners' window background as well keeps the area around the tree
        // content the same dark gray as the tree itself.
        rule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(darkColor));
        this.TextFill(rule, Colors.Control);

        // NTreeViewRootItemCollection.
        rule = GetRule(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema, InParentContext, descendantOfUserClass);
        // Root item collection is stretched to fill both directions so the tree's items span the
        // full panel width.
        rule.Set(NTreeViewRootItemCollection.HorizontalPlacementProperty, ENHorizontalPlacement.Fill, true);
        rule.Set(NTreeViewRootItemCollection.VerticalPlacementProperty, ENVerticalPlacement.Fill, true);
        DefaultFont(rule, H4Size, ENFontStyle.Regular, false);

        // TreeViewItem.
        var symbol = NSymbol.Create(ENSymbolShape.ArrowRight, new NSize(6, 10), ThemeColors.Primary);
        symbol.Padding = NMargins.Parse("0 0 4 0");

        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, InParentContext, NormalLookState, descendantOfUserClass);
        rule.Set(NTreeViewItem.PaddingProperty, NMargins.Parse("7 5 5 5"));
        // Matches the 353 fixed panel width so item rows, and their hover and selected
        // backgrounds, run across the whole panel.
        rule.Set(NTreeViewItem.MinWidthProperty, 353d, true);
        rule.Set(NTreeViewItem.SymbolProperty, symbol);
        DefaultFont(rule, H5Size, ENFontStyle.Regular, false);
        
        

        var masterAccountContext = CreateUserClassContext("MasterAccount");
        // Items carrying the "MasterAccount" class reuse the normal-look conditions but switch to
        // the semibold font at H4 size.
        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, masterAccountContext, InParentContext, NormalLookState, descendantOfUserClass);
        DefaultSemiBoldFont(rule, H4Size, ENFontStyle.Regular, true);

        var selectedContext = CreateUserClassContext("Selected");
        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, selectedContext, InParentContext, descendantOfUserClass);
        rule.Set(NTreeViewItem.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
        // Selected items drop the 5 unit padding of the normal rule on three sides, keeping only
        // the 7 unit one, while filling with the primary color.
        rule.Set(NTreeViewItem.PaddingProperty, NMargins.Parse("7 0 0 0"));
        
        // Hover shows a grey background on any tree item in the panel.
        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, IsMouseOverState, InParentContext, descendantOfUserClass);
        rule.Set(NTreeViewItem.BackgroundFillProperty, new NColorFill(ThemeColors.Grey));

        // Adds ExpandedState to the hover selector so expanded items get a transparent background
        // on hover instead of the grey from the previous rule.
        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, ExpandedState, IsMouseOverState, InParentContext, descendantOfUserClass);
        rule.Set(NTreeViewItem.BackgroundFillProperty, new NColorFill(NColor.Transparent));

        // Expanded items swap the right arrow for a down arrow whose width follows the small font
        // size and whose height is 6.
        symbol = NSymbol.Create(ENSymbolShape.ArrowDown, new NSize(SmallFontSize, 6), ThemeColors.Primary);

        rule = GetRule(NTreeViewItem.NTreeViewItemSchema, ExpandedState, InParentContext, descendantOfUserClass);
        rule.Set(NTreeViewItem.SymbolProperty, symbol, true);

        // Tree view item label.
        var descendantOfNListItemContext = CreateDescendantOfTypeContext(NTreeViewItem.NTreeViewItemSchema);
        
        // Labels inside tree items are capped at 308 units wide and left aligned, so long account
        // names stay within the 353 wide panel.
        rule = GetRule(NLabel.NLabelSchema, descendantOfNListItemContext, descendantOfUserClass);
        rule.Set(NLabel.PaddingProperty, NMargins.Parse("5 0 0 0"), true);
        rule.Set(NLabel.MaxWidthProperty, 308d);
        rule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
        
        // Not limited to the SwitchAccount scope: any single-visible panel with "ResultContainer"
        // gets the dark background.
        rule = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, CreateUserClassContext("ResultContainer"));
        rule.Set(NSingleVisiblePanel.BackgroundFillProperty, new NColorFill(darkColor));
        
        // Label
        rule = GetRule(CH1Label.CH1LabelSchema, CreateUserClassContext("NoResultLabel"));
        // The "NoResultLabel" message sits centered horizontally near the top, offset by a 30 unit
        // margin.
        rule.Set(CH1Label.VerticalPlacementProperty, ENVerticalPlacement.Top);
        rule.Set(CH1Label.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
        rule.Set(CH1Label.MarginsProperty, NMargins.Parse("0 30 0 0"));

    }
    
    /// <summary>
    /// Styles the two buttons of a CSwitchButton as one segmented control: outer corners rounded,
    /// white by default, primary filled when "Active", faded when disabled.
    /// </summary>
    protected virtual void CreateSwitchButtonTheme()
	{
        var innerRadius = 4.0;
        var outerRadius = 5.0;
        // One corner template with inner radius 4 and outer radius 5; every border below receives
        // its own deep clone so no two corners share an instance.
        var cornerStyle = new NBorderCorner();
        cornerStyle.SetInnerRadiuses(innerRadius);
        cornerStyle.SetOuterRadiuses(outerRadius);

        // Active borders use the full primary color and normal borders the 30 percent variant; the
        // latter are applied only under DisabledState.
        var activeBorder = NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Primary));
        var normalBorder = NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Primary30Percent));
        // Only the four left-side corner slots are rounded on these borders, so the first button
        // curves on its outer left edge and stays square where it meets its neighbor.
        activeBorder.LeftTopCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorder.LeftBottomCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorder.TopLeftCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorder.BottomLeftCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorder.LeftTopCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorder.LeftBottomCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorder.TopLeftCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorder.BottomLeftCorner = (NBorderCorner)cornerStyle.DeepClone();

        var activeBorderR = NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Primary));
        var normalBorderR = NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Primary30Percent));
        // Mirror of the left set: the R borders round only their right-side corners, for the last
        // button in the switch.
        activeBorderR.RightTopCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorderR.RightBottomCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorderR.BottomRightCorner = (NBorderCorner)cornerStyle.DeepClone();
        activeBorderR.TopRightCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorderR.RightTopCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorderR.RightBottomCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorderR.BottomRightCorner = (NBorderCorner)cornerStyle.DeepClone();
        normalBorderR.TopRightCorner = (NBorderCorner)cornerStyle.DeepClone();

        // First child button.
        var firstChildButtonRule = GetRule(NButton.NButtonSchema, IsFirstChildState, this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema));
        // The first child gets padding 10 and 5, white text and the left-rounded active border;
        // the next rule swaps in the faded border when disabled.
        this.Padding(firstChildButtonRule, new NMargins(10, 5));
        this.TextFill(firstChildButtonRule, NColor.White);
        firstChildButtonRule.Set(NButton.BorderProperty, activeBorder, true);

        firstChildButtonRule = GetRule(NButton.NButtonSchema, IsFirstChildState, this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema), DisabledState);
        firstChildButtonRule.Set(NButton.BorderProperty, normalBorder, true);

        // Same treatment for the last child with the right-rounded borders; a switch with one
        // button would match both the first-child and last-child rules.
        var contextLastChild = GetRule(NButton.NButtonSchema, IsLastChildState, this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema));
        this.Padding(contextLastChild, new NMargins(10, 5));
        this.TextFill(contextLastChild, NColor.White);
        contextLastChild.Set(NButton.BorderProperty, activeBorderR, true);

        contextLastChild = GetRule(NButton.NButtonSchema, IsLastChildState, this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema), DisabledState);
        contextLastChild.Set(NButton.BorderProperty, normalBorderR, true);

        // Base background for every button in a switch is white; the "Active" rules below override
        // it with the primary color.
        var buttonUnitRule = GetRule(NButton.NButtonSchema, this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema));
        buttonUnitRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White), true);

        // Selector for labels nested in an "Active" NButton that is itself inside a CSwitchButton,
        // so only the chosen segment's text turns white.
        var activeContext = this.CreateContext(sb =>
        {
            sb.DescendantOf();
            sb.UserClass("Active");
            sb.Type(NButton.NButtonSchema);
            sb.DescendantOf();
            sb.Type(CSwitchButton.CSwitchButtonSchema);
        });

        var labelRule = GetRule(NLabel.NLabelSchema, activeContext);
        labelRule.Set(NLabel.TextFillProperty, new NColorFill(NColor.White),true);

        var contextButtonRule = GetRule(NButton.NButtonSchema, CreateUserClassContext("Active"), this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema));
        contextButtonRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

        // A disabled active button fades its fill to the 30 percent primary, matching the faded
        // border set for disabled buttons above.
        contextButtonRule =  GetRule(NButton.NButtonSchema, CreateUserClassContext("Active"), this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema), DisabledState);
        contextButtonRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.Primary30Percent), true);

	    // Default label color for inactive buttons in the switch is primary, readable on the white
	    // background; the disabled rule below fades it.
	    var labeNLabelRule = GetRule(NLabel.NLabelSchema, this.CreateDescendantOfTypeContext(NButton.NButtonSchema), this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema));
	    labeNLabelRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary), true);

        var labelNLabelRule = GetRule(NLabel.NLabelSchema, this.CreateDescendantOfTypeContext(NButton.NButtonSchema), this.CreateDescendantOfTypeContext(CSwitchButton.CSwitchButtonSchema), DisabledState);
        labelNLabelRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), true);
    }
}
