// Stand-in for the Nevron Open Vision library: the EN* enumerations, with the members the project uses.

namespace Nevron.Nov
{
    public enum ENUriKind { Absolute }
    public enum ENDateTimeValueFormat { Short }
    public enum ENHorizontalAlignment { Center, Left }
    public enum ENVerticalAlignment { Center, Top }
}

namespace Nevron.Nov.Graphics
{
    public enum ENFillRule { Alternate, EvenOdd, Nonzero }
    public enum ENFontStyle { Regular = 0, Bold = 1, Italic = 2 }
    public enum ENGradientStyle { FromCorner }
    public enum ENGradientVariant { Variant0, Variant1, Variant2, Variant3 }
    public enum ENLineCap { Triangle }
    public enum ENPredefinedFillPattern { DarkVertical, Horizontal, Solid, Vertical, Weave }
    public enum ENSymbolShape { ArrowDown, ArrowRight, ArrowheadDown, ArrowheadRight, Check, ChevronDownBold, ChevronUpBold, Cross, Disc, FmLogo, Line, MinusInCircle, Pie, PieExpanded, Pin, PlusInCircle, Rectangle, SquareFilled, TriangleDown, TriangleRight }
    public enum ENTextHorzAlign { Center, Left, Right }
    public enum ENTextVertAlign { Center }
    public enum ENTextWrapMode { Character, Ellipsis, FullWord, NoWrap, None, Normal, Single, TrimLetter, Truncate, Unrestricted, Word, WordWrap, Wrap, WrapAnywhere, WrapIfTooLong }
}

namespace Nevron.Nov.Grid
{
    public enum ENColumnFreezeMode { End, Head, Leading, Left, None, Start }
    public enum ENColumnWidthMode { Fixed, Percent }
    public enum ENDataCellViewHorizontalAlignment { Center, Right }
    public enum ENSortingDirection { Ascending, Descending }
}

namespace Nevron.Nov.Layout
{
    public enum ENHVDirection { Bottom, BottomToTop, Down, DownToTop, Left, LeftRight, LeftToRight, Left_To_Right, Right, RightToLeft, Right_To_Left, Stacked, Top, TopDown, TopToBottom, Top_To_Bottom, Up, Vertical }
    public enum ENHVOrientation { Horizontal, Vertical }
    public enum ENDockArea { Bottom, Center, Left, North, Right, South, Top }
    public enum ENHorizontalPlacement { Center, Fill, Fit, Left, Right, Stretch }
    public enum ENRelativeAlignment { Center, Far, Near }
    public enum ENStackFitMode { Center, Equal, Fill, FillNFit, First, FirstLast, Fit, GrowOrShrink, Last, LastExpand, LastItem, Middle, MinorOnly, None, Required, Smart }
    public enum ENStackFillMode { AllUniform, Auto, DistributeExtraNotDockFirst, DistributeSized, Equal, EqualDistribution, EvenlyDivided, Fair, Fill, FillNSpace, FillParent, First, FirstAndLast, FirstLastExpand, Fit, Fixed, Full, GrowOrShrink, LabelTextBoxAndControl, Largest, Last, LastExpand, LastFlexible, LastItemFill, Middle, None, Proportional, Required, Smart, Stretch }
    public enum ENUniformSize { IfExpanded, Max, Never, None, Width }
    public enum ENVerticalPlacement { Bottom, Center, Fill, Fit, Stretch, Top }
}

namespace Nevron.Nov.Serialization
{
    public enum ENPersistencyFormat { Binary }
}

namespace Nevron.Nov.UI
{
    public enum ENCaretMoveDirection { Next }
    public enum ENCommonDialogResult { Cancel, None, OK, Ok = OK }
    public enum ENCompassDirection { East, North, NorthWest, South, West }
    public enum ENContentAlignment { BottomCenter, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft, TopRight }
    public enum ENDateTimeBoxMode { Date, DateBox, DateTimeBox, MajorUnitButtons, MonthBox, Short, TimeBox }
    /// <summary>
    /// The members here are numbered in order, so All is 0, None is 4, and an unset field of this
    /// type holds All. In the library these effects are bit flags with None as 0, so masks built
    /// with | or tested with &amp; do not give the same results in this stub.
    /// </summary>
    public enum ENDragDropEffects { All, Copy, Link, Move, None }
    public enum ENDropDownEditButtonPosition { Right }
    public enum ENKeyCode { Decimal, Delete, Down, End, Enter, Escape, F11, Home, Left, Numpad1, Numpad2, Numpad4, Numpad6, Numpad7, Numpad8, Right, Shift, Up }
    public enum ENMaskedTextBoxRejectReason { OutOfRange }
    public enum ENMouseButtonEvent { Double, DoubleClick }
    public enum ENMouseButtons { Left, Right }
    public enum ENNoScrollHAlign { Stretch }
    public enum ENNoScrollVAlign { Stretch }
    public enum ENPairBoxRelation { Auto, BalanceSizes, BalancedDivision, BaselineAlignment, Block, Box1AboveBox2, Box1AfterBox2, Box1BeforeBox2, Box1BelowBox2, Box2AlignedWithContentEdgeOfBox1, Closest, EqualClientArea, EqualSize, First, FirstOnLeft, FirstWidthAndSecondHeightRelative, Furthest, HSplit, HandleLastItem, HorizonalVCenter, Horizontal, LeftRight, NorthSouth, RightLeft, SecondFixed, SouthNorth, Stacked, ThereIsSomeSpacingForHandles, TopBottomCentered, VSplit, Vertical }
    public enum ENPlatform { Apple, Mac }
    public enum ENPredefinedCursor { Default, Hand, Move }
    public enum ENPrintRangeMode { All }
    public enum ENProgressBarLabelStyle { DisplayPercentage, Hidden, None }
    public enum ENProgressBarStyle { Bar }
    public enum ENScrollMode { Always, Auto, Disabled, Never, None, WhenNeeded }
    public enum ENSelectionMode { Extended, Multiple, None, Single }
    public enum ENSplitterSplitMode { Far, Near, OffsetFromFarSide, OffsetFromNearSide, Proportional }
    public enum ENStringMatchMode { Contains }
    public enum ENSymbolContentRelation { SymbolBeforeContent }
    public enum ENTicksPlacement { None }
    public enum ENTooltipContentType { Custom, Element, Plain, Text }
    public enum ENTooltipPosition { Bottom, BottomCenter, Right, RightBottom, ToRight, Under }
    public enum ENVisibility { Visible, Hidden, Collapsed }
    public enum ENWindowResult { None, Accept, Back, Cancel, Ignore, No, OK, Ok = OK, Positive, Saved, Yes }
    public enum ENWindowStartPosition { CenterNone, CenterScreen }
}
