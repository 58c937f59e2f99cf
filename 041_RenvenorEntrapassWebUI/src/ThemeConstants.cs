/*
 * Fixed layout sizes for access-level tables, grid views and the hierarchy panel, plus the Wiegand
 * display format choices. All sizes are compile-time constants, so other assemblies that read them
 * keep the old values until rebuilt.
 */
namespace Renvenor.Entrapass.Web.UI
{
    public static class ThemeConstants
    {
        public static class AccessLevel
        {
            /// <summary>
            /// Private multiplier applied only to the five access-level column widths; RowHeight,
            /// CellPadding and TimeBarWidth are not scaled. Changing it rescales all five columns
            /// together, e.g. the access item width is 205 times this factor.
            /// </summary>
            private const double ScalingFactor = 0.615d;

            public const double TableAccessItemCellWidth = 205.0d * ScalingFactor; // (126.075d)

            public const double TableInformationCellWidth = 180.0d * ScalingFactor;   //(110.7d)

            public const double TableDoorComboBoxCellWidth = 395.0d * ScalingFactor;  // (242.92499999999998d)

            public const double TableWeekDayCellWidth = 95.0d * ScalingFactor;   // (58.425d)

            public const double TableFloorGroupCellWidth = 95.0d * ScalingFactor;   // (58.425d)

            public const double RowHeight = 39d;

            public const double CellPadding = 4d;

            public const double TimeBarWidth = 3d;
        }
        /// <summary>
        /// Item, spacing and margin sizes for grid layouts; cardholder items use their own size,
        /// wider (290 against 228) and shorter (135 against 187).
        /// </summary>
        public static class GridView
        {
            /// <summary> Default to fit 4 items in our Grid View. </summary>
            public const double GridViewItemWidth = 228;

            public const double GridViewItemHeight = 187;

            public const double CardHolderGridViewItemHeight = 135;

            public const double CardHolderGridViewItemWidth = 290;

            public const double UserProfilePictureDiameter = 54;

            public const double UserProfileBigPictureDiameter = 105;

            public const double GridViewItemSpacing = 10;

            public const double GridViewItemBorderThickness = 1;

            public const double GridViewSideMargins = 20;

            #region Choose Report Grid View Item

            /// <summary> Default to fit 3 items in Choose Report Grid View. </summary>
            public const double ChooseReportGridViewItemHeight = 321;

            public const double ChooseReportGridViewItemWidth = 389;

            public const double ChooseReportGridViewItemSpacing = 30;

            #endregion
        }

        public static class Hierarchy
        {
            /// <summary> For hierarchy plugin, this is the width of its host session. </summary>
            public const double HierarchySessionWidth = 280.0;

            public const double HierarchyItemMargin = 3;

            public const double HierarchyItemHeight = 92;
        }
    }

    /// <summary>
    /// Values are implicit from 0 in declaration order. They pair hex-and-decimal, decimal ABA and
    /// hex-only formats, each at two widths.
    /// </summary>
    public enum WiegandDisplayFormatTypes
    {
        HexaDecimalAndDecimal24Bits,

        HexaDecimalAndDecimal32Bits,

        DecimalABA8Digits,

        DecimalABA10Digits,

        HexaDecimal24Bits,

        HexaDecimal32Bits
    }
}
