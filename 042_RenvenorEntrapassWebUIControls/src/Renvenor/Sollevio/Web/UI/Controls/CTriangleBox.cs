/*
 * Shows a triangle symbol whose size, colors, border thickness and direction are DOM properties of
 * an NSymbolBox. Each of five properties has a setter callback that stores the value in a private
 * field and then calls RebuildSymbol. RebuildSymbol reads every value back through the public
 * accessors and replaces Symbol with a newly built triangle. TriangleHeightToWidthRatio is a plain
 * slot with no callback, so it is read only when one of the other properties triggers a rebuild.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CTriangleBox : NSymbolBox
    {
        // Properties
        public static readonly NSchema CTriangleBoxSchema = NSchema.Create(typeof(CTriangleBox), NSymbolBox.NSymbolBoxSchema);
        /// <summary>
        /// The five callback properties share this setter pattern. The field is written before
        /// RebuildSymbol runs because RebuildSymbol reads through the accessors, which return these
        /// fields. Swapping the two lines would build the symbol from the previous value.
        /// </summary>
        public static readonly NProperty TriangleHeightProperty = CTriangleBoxSchema.AddMember("TriangleHeight", NDomType.Double, 0.0,
            (NNode node) => { return (node as CTriangleBox).triangleHeight; },
            (NNode node, object value) =>
            {
                var cTriangleBox = node as CTriangleBox;
                cTriangleBox.triangleHeight = (double)value;
                RebuildSymbol(cTriangleBox);
            }
        );
        public static readonly NProperty TriangleColorProperty = CTriangleBoxSchema.AddMember("TriangleColor", NDomType.NColor, NColor.White,
            (NNode node) => { return (node as CTriangleBox).triangleColor; },
            (NNode node, object value) =>
            {
                var cTriangleBox = node as CTriangleBox;
                cTriangleBox.triangleColor = (NColor)value;
                RebuildSymbol(cTriangleBox);
            }
        );
        public static readonly NProperty TriangleBorderColorProperty = CTriangleBoxSchema.AddMember("TriangleBorderColor", NDomType.NColor, NColor.Black,
            (NNode node) => { return (node as CTriangleBox).triangleBorderColor; },
            (NNode node, object value) =>
            {
                var cTriangleBox = node as CTriangleBox;
                cTriangleBox.triangleBorderColor = (NColor)value;
                RebuildSymbol(cTriangleBox);
            }
        );
        public static readonly NProperty TriangleDirectionProperty = CTriangleBoxSchema.AddMember("TriangleDirection", NDomType.Int16, 0,
            (NNode node) => { return (node as CTriangleBox).triangleDirection; },
            (NNode node, object value) =>
            {
                var cTriangleBox = node as CTriangleBox;
                cTriangleBox.triangleDirection = (int)value;
                RebuildSymbol(cTriangleBox);
            }
        );
        public static readonly NProperty PerimeterBorderThicknessProperty = CTriangleBoxSchema.AddMember("PerimeterBorderThickness", NDomType.Double, 0,
            (NNode node) => { return (node as CTriangleBox).perimeterBorderThickness; },
            (NNode node, object value) =>
            {
                var cTriangleBox = node as CTriangleBox;
                cTriangleBox.perimeterBorderThickness = (double)value;
                RebuildSymbol(cTriangleBox);
            }
        );
        /// <summary>
        /// Registered with AddSlot and no callbacks, so the schema stores its value itself. Its
        /// default of 1.0 makes the triangle's width equal its height.
        /// </summary>
        public static readonly NProperty TriangleHeightToWidthRatioProperty = CTriangleBoxSchema.AddSlot("TriangleHeightToWidthRatio", NDomType.Double, 1.0);

        // Property accessors
        public double TriangleHeight
        {
            get { return (double)GetValue(TriangleHeightProperty); }
            set { SetValue(TriangleHeightProperty, value); }
        }
        public double TriangleHeightToWidthRatio
        {
            get { return (double)GetValue(TriangleHeightToWidthRatioProperty); }
            set { SetValue(TriangleHeightToWidthRatioProperty, value); }
        }
        public int TriangleDirection
        {
            get { return (int)GetValue(TriangleDirectionProperty); }
            set { SetValue(TriangleDirectionProperty, value); }
        }
        public NColor TriangleColor
        {
            get { return (NColor)GetValue(TriangleColorProperty); }
            set { SetValue(TriangleColorProperty, value); }
        }
        public NColor TriangleBorderColor
        {
            get { return (NColor)GetValue(TriangleBorderColorProperty); }
            set { SetValue(TriangleBorderColorProperty, value); }
        }
        public double PerimeterBorderThickness
        {
            get { return (double)GetValue(PerimeterBorderThicknessProperty); }
            set { SetValue(PerimeterBorderThicknessProperty, value); }
        }

        // Private members
        private int triangleDirection;
        /// <summary>
        /// These are the backing fields for the callback properties. Their initial colors match the
        /// schema defaults of a white fill and a black border, so a box that never sets them
        /// returns the declared defaults.
        /// </summary>
        private double triangleHeight;
        private NColor triangleColor = NColor.White;
        private NColor triangleBorderColor = NColor.Black;
        private double perimeterBorderThickness;

        // Constructors
        public CTriangleBox()
        {
        }

        // Private methods
        private static void RebuildSymbol(CTriangleBox cTriangleBox)
        {
            // TriangleDown is the fallback shape, so any direction value that matches no case
            // below is drawn pointing down with the down-pointing size.
            var symbolShape = CSymbolShape.TriangleDown;
            // Up and down triangles are height*ratio wide and height tall; for example, height 10
            // and ratio 1.5 give a 15 x 10 size.
            var symbolSize = new NSize(cTriangleBox.TriangleHeight * cTriangleBox.TriangleHeightToWidthRatio, cTriangleBox.TriangleHeight);
            switch (cTriangleBox.TriangleDirection)
            {
                case CTriangle.Direction.Down:
                    break;
                case CTriangle.Direction.Left:
                    // Left and right triangles swap the axes, so height 10 and ratio 1.5 give a 10
                    // x 15 size.
                    symbolSize = new NSize(cTriangleBox.TriangleHeight, cTriangleBox.TriangleHeight * cTriangleBox.TriangleHeightToWidthRatio);
                    symbolShape = CSymbolShape.TriangleLeft;
                    break;
                case CTriangle.Direction.Up:
                    symbolShape = CSymbolShape.TriangleUp;
                    break;
                case CTriangle.Direction.Right:
                    symbolSize = new NSize(cTriangleBox.TriangleHeight, cTriangleBox.TriangleHeight * cTriangleBox.TriangleHeightToWidthRatio);
                    symbolShape = CSymbolShape.TriangleRight;
                    break;
            }
            // The border stroke uses triangle caps and the border color, and a second stroke of
            // the same thickness uses the triangle color. The default thickness of 0 gives
            // zero-width strokes.
            var border = new NStroke(cTriangleBox.PerimeterBorderThickness, cTriangleBox.TriangleBorderColor);
            border.StartCap = ENLineCap.Triangle;
            border.EndCap = ENLineCap.Triangle;
            var baseStroke = new NStroke(cTriangleBox.PerimeterBorderThickness, cTriangleBox.TriangleColor);
            // Assigning Symbol replaces the previous symbol on every rebuild, and the fill always
            // uses TriangleColor.
            cTriangleBox.Symbol = CSymbol.Create(symbolShape, symbolSize, new NColorFill(cTriangleBox.TriangleColor), border, baseStroke);
        }

    }
}
