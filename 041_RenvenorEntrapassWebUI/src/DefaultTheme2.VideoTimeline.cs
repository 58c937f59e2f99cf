/*
 * Sets up theme rules for the video timeline: a multi-colour slider track, a range selector with
 * distinct begin and end thumb heads, zoom command buttons, and the panels that hold the timeline
 * history. Each rule is chosen by a widget schema, optionally narrowed by a context (child of a
 * given type, or a widget or child carrying a user class string) and by states such as pressed,
 * mouse over, focused, begin thumb or end thumb. Widgets pick up a rule only when their type, user
 * class string and state match it, so the strings used here must match the ones the timeline
 * controls assign.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Operation.Video.Controls;
namespace Renvenor.Entrapass.Web.UI;

public partial class DefaultTheme2 : NWindows8Theme
{
    /// <summary>
    /// Works only through rule objects returned by GetRule and the helpers Background, Margins,
    /// Padding, BorderThickness and TextFill, so all styling for the timeline lives in this one
    /// call.
    /// </summary>
    private void CreateVideoTimelineStyles()
    {
        // Shared height base: the slider thumb line is drawn 5 taller than this and the slider
        // axis is kept 2 shorter. For a size of 24, the line is 2 by 29 and the axis 22, so the
        // thumb stands 7 units above the track band.
        double buttonSize = SecondaryButtonSize;
        double thumbLineSize = 2d;

        // Limited to thumbs inside a MultiColorSlider, so ordinary sliders elsewhere in the theme
        // keep their own thumb look.
        NThemeRule sliderThumbBaseRule = GetRule(NSliderThumbBase.NSliderThumbBaseSchema, CreateChildOfTypeContext(MultiColorSlider.MultiColorSliderSchema));
        sliderThumbBaseRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
        sliderThumbBaseRule.Set(NWidget.MarginsProperty, NMargins.Zero);
        sliderThumbBaseRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
        // The thumb is drawn as a thin primary-coloured line instead of a box, and the transparent
        // fill above leaves only that line visible as a playhead marker.
        sliderThumbBaseRule.Set(NThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Line, new NSize(thumbLineSize, buttonSize + 5), ThemeColors.Primary), true);
        
        // Thumb press.
        GetRule(NSliderThumbBase.NSliderThumbBaseSchema, IsPressedState, CreateChildOfTypeContext(MultiColorSlider.MultiColorSliderSchema)).
            Set(NThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Line, new NSize(thumbLineSize, buttonSize + 5), ThemeColors.PrimaryDark), true);
        
        // NSliderAxis.
        NThemeRule horizontalAxisRule = GetRule(NSliderAxis.NSliderAxisSchema, CreateChildOfTypeContext(MultiColorSlider.MultiColorSliderSchema));
        // Equal min and max heights pin the axis to a fixed height.
        horizontalAxisRule.Set(NBoxElement.MinHeightProperty, buttonSize - 2);
        horizontalAxisRule.Set(NBoxElement.MaxHeightProperty, buttonSize - 2);

        // Applies to every MultiColorSlider with no context, so both the timeline rows and any
        // other use of the control get these four fills. Each fill is one of the control's own
        // colour properties, not a box background.
        NThemeRule volumeSliderRule = GetRule(MultiColorSlider.MultiColorSliderSchema);
        volumeSliderRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
        volumeSliderRule.Set(MultiColorSlider.BaseBackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));
        volumeSliderRule.Set(MultiColorSlider.AlarmBackgroundFillProperty, new NColorFill(ThemeColors.Error));
        volumeSliderRule.Set(MultiColorSlider.CommonBackgroundFillProperty, new NColorFill(ThemeColors.DefaultGreen));
        volumeSliderRule.Set(MultiColorSlider.MotionBackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));
        
        // The slider is also set to fit horizontally, so with margins, padding and border cleared
        // it spans the full row width.
        Margins(volumeSliderRule, NMargins.Zero);
        Padding(volumeSliderRule, NMargins.Zero);
        BorderThickness(volumeSliderRule, NMargins.Zero);
            
        // Time line range selector.
        NThemeRule rangeSelectorRule = GetRule(RangeSelector.RangeSelectorSchema);
        Background(rangeSelectorRule, NColor.Transparent);
        Margins(rangeSelectorRule, NMargins.Zero);
        // Background, margins and the topbar and delimiter fills are transparent or zero. Only the
        // range fill paints the selected span, and this padding insets the selector 6 on two sides
        // and 3 on a third.
        Padding(rangeSelectorRule, new NMargins(6, 3, 6, 0));
        rangeSelectorRule.Set(RangeSelector.RangeFillProperty, new NColorFill(ThemeColors.Primary));
        rangeSelectorRule.Set(RangeSelector.TopbarFillProperty, new NColorFill(NColor.Transparent));
        rangeSelectorRule.Set(RangeSelector.DelimitersFillProperty, new NColorFill(NColor.Transparent));

        // Fixed 8-unit height, used for the range selector axis and for the plain thumb line
        // symbols below.
        double size = 8;
        NThemeRule horizontalAxisRule2 = GetRule(NSliderAxis.NSliderAxisSchema, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));
        horizontalAxisRule2.Set(NBoxElement.MinHeightProperty, size);
        horizontalAxisRule2.Set(NBoxElement.MaxHeightProperty, size);

        // Range thumbs have no fill, margins or padding and sit at the top, so only the symbol set
        // on the NThumb rules below shows.
        NThemeRule thumbSliderRule = GetRule(NRangeSliderThumb.NRangeSliderThumbSchema, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));
        thumbSliderRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        thumbSliderRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
        thumbSliderRule.Set(NWidget.MarginsProperty, NMargins.Zero, true);
        thumbSliderRule.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
        
        NThemeRule thumbRule = GetRule(NThumb.NThumbSchema, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));        
        thumbRule.Set(NWidget.MarginsProperty, NMargins.Zero);
        thumbRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
        // A transparent line symbol keeps the thumb's size and hit area while drawing nothing. The
        // pressed rule repeats it so pressing does not change the look.
        thumbRule.Set(NThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Line, new NSize(SystemMediumSpacing, size), NColor.Transparent), true);
        thumbRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

        thumbRule = GetRule(NThumb.NThumbSchema, IsPressedState, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));
        thumbRule.Set(NThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Line, new NSize(SystemMediumSpacing, size), NColor.Transparent), true);

        // Begin and end thumbs override the invisible default with a head symbol from
        // RangeSelector. The last argument is false here and true for the end thumb, and the size
        // uses SmallFontSize and H2Size.
        thumbRule = GetRule(NThumb.NThumbSchema, IsBeginThumbState, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));        
        thumbRule.Set(NThumb.SymbolProperty, RangeSelector.GetThumbHeadSymbol(new NSize(SmallFontSize, H2Size), null, false), true);
        thumbRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

        // In the pressed state the same head is drawn with a LighterGrey fill. The normal state
        // passes null as the fill.
        thumbRule = GetRule(NThumb.NThumbSchema, IsBeginThumbState, IsPressedState, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));
        thumbRule.Set(NThumb.SymbolProperty, RangeSelector.GetThumbHeadSymbol(new NSize(SmallFontSize, H2Size), new NColorFill(ThemeColors.LighterGrey), false), true);
        thumbRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

        thumbRule = GetRule(NThumb.NThumbSchema, IsEndThumbState, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));        
        // Same as the begin thumb head but with true as the last argument. A pressed variant
        // follows with the LighterGrey fill.
        thumbRule.Set(NThumb.SymbolProperty, RangeSelector.GetThumbHeadSymbol(new NSize(SmallFontSize, H2Size), null, true), true);
        thumbRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

        thumbRule = GetRule(NThumb.NThumbSchema, IsEndThumbState, IsPressedState, CreateChildOfTypeContext(RangeSelector.RangeSelectorSchema));
        thumbRule.Set(NThumb.SymbolProperty, RangeSelector.GetThumbHeadSymbol(new NSize(SmallFontSize, H2Size), new NColorFill(ThemeColors.LighterGrey), true), true);
        thumbRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

        // Time line zoom commands.
        NThemeRule buttonRule = GetRule(NButton.NButtonSchema, CreateChildOfUserClassContext("Video.TimelineZoomCommands"));
        // Equal min and max width and height of SystemMediumSpacing make every zoom button a fixed
        // square. Padding is zero, so its content fills that square.
        buttonRule.Set(NBoxElement.MaxWidthProperty, SystemMediumSpacing, true);
        buttonRule.Set(NBoxElement.MaxHeightProperty, SystemMediumSpacing, true);
        buttonRule.Set(NBoxElement.MinWidthProperty, SystemMediumSpacing, true);
        buttonRule.Set(NBoxElement.MinHeightProperty, SystemMediumSpacing, true);
        buttonRule.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
        buttonRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
        buttonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        buttonRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);

        // Only a button in the pressed state gets the LighterGrey background. The mouse-over and
        // focused rules below keep a transparent fill with no border, so hover and focus show no
        // change.
        NThemeRule buttonMouseOverRule = GetRule(NButton.NButtonSchema, IsPressedState, CreateChildOfUserClassContext("Video.TimelineZoomCommands"));
        buttonMouseOverRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));

        NThemeRule buttonIsPressedRule = GetRule(NButton.NButtonSchema, IsMouseOverState, CreateChildOfUserClassContext("Video.TimelineZoomCommands"));
        buttonIsPressedRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        buttonIsPressedRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
        
        NThemeRule buttonIsFocusedRule = GetRule(NButton.NButtonSchema, IsFocusedState, CreateChildOfUserClassContext("Video.TimelineZoomCommands"));
        buttonIsFocusedRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
        buttonIsFocusedRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero); 

        // Time line history.
        NThemeRule timelineContainerRule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("Video.TimelineContainer"));
        // The outer history panel gets the LighterGrey base, which the camera-name labels below
        // also use.
        Background(timelineContainerRule, ThemeColors.LighterGrey);
        Margins(timelineContainerRule, NMargins.Zero);
        Padding(timelineContainerRule, NMargins.Zero);
        BorderThickness(timelineContainerRule, NMargins.Zero);
        // Bottom placement keeps the panel at the bottom of the space it is given.
        timelineContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);

        NThemeRule pianelListContainerRule = GetRule(NScrollContentBase.NScrollContentBaseSchema, CreateChildOfUserClassContext("Video.TimelineContainer"));
        // Scroll content inside the timeline container gets a transparent window fill and no
        // border, so the container's background shows through the scrolled area.
        pianelListContainerRule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.Transparent));
        pianelListContainerRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero); 

        NThemeRule headerContainerRule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("Video.TimelineHeaderContainer"));
        // The header strip is white with no spacing or border, setting it apart from the grey
        // history area.
        Background(headerContainerRule, ThemeColors.White);
        Margins(headerContainerRule, NMargins.Zero);
        Padding(headerContainerRule, NMargins.Zero); 
        BorderThickness(headerContainerRule, NMargins.Zero);

        NThemeRule stackPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("Video.TimelineSliders"));
        Background(stackPanelRule, ThemeColors.DarkGrey);
        Margins(stackPanelRule, NMargins.Zero);
        // The slider stack has a dark grey background. The 15-unit padding on one side leaves room
        // next to the sliders.
        Padding(stackPanelRule, new NMargins(0, 0, 15, 0));
        stackPanelRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true); 

        // Styles the pair boxes that pair a camera name with its slider. The next line applies
        // zero margins to the slider stack rule.
        NThemeRule pairBoxRule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("Video.TimelineCameraNames"));
        BorderThickness(pairBoxRule, NMargins.Zero);
        Margins(stackPanelRule, NMargins.Zero);

        // Camera-name labels inside those pair boxes are placed on the right with right-aligned
        // text. The SmallFontSize padding keeps the text off the slider beside it.
        pairBoxRule = GetRule(CH5Label.CH5LabelSchema, CreateChildOfUserClassContext("Video.TimelineCameraNames"));
        Background(pairBoxRule, ThemeColors.LighterGrey);
        Padding(pairBoxRule, new NMargins(0, 0, SmallFontSize, 0));
        TextFill(pairBoxRule, ThemeColors.DarkGrey);
        pairBoxRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
        pairBoxRule.Set(NLabel.TextAlignmentProperty, ENContentAlignment.MiddleRight);

        // Sliders inside a camera-name row get zero padding. The next rule, for the
        // "Video.LastTimelineCameraNames" class, replaces that with a 5-unit inset so the last row
        // has extra space.
        pairBoxRule = GetRule(MultiColorSlider.MultiColorSliderSchema, CreateChildOfUserClassContext("Video.TimelineCameraNames"));
        Padding(pairBoxRule, NMargins.Zero);

        pairBoxRule = GetRule(MultiColorSlider.MultiColorSliderSchema, CreateChildOfUserClassContext("Video.LastTimelineCameraNames"));
        pairBoxRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, 5), true);

        NThemeRule symbolBoxRule = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("Video.TimelineThumbStick"));
        // A 2-by-28 primary line is the stick part of the timeline marker. The next rule draws a
        // pin head in the same colour, so the two boxes together draw one marker.
        symbolBoxRule.Set(NSymbolBox.SymbolProperty, NSymbol.Create(ENSymbolShape.Line, new NSize(2, 28), ThemeColors.Primary), true);
        
        NThemeRule symbolBoxHeaderRule = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("Video.TimelineThumbHeader"));
        // The pin's width follows NormalFontSize and its height is fixed at 13.
        symbolBoxHeaderRule.Set(NSymbolBox.SymbolProperty, NSymbol.Create(ENSymbolShape.Pin, new NSize(NormalFontSize, 13), ThemeColors.Primary), true);
    }
}
