/*
 * Button type with its own schema and three factories that each wrap a symbol as the button's
 * content: three white circles, a colored font-symbol label, or a white cross. Painting is left to
 * the base class.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CRoundButton : NButton
    {
        public static NSchema CRoundButtonSchema;
        static CRoundButton()
        {
            CRoundButtonSchema = NSchema.Create(typeof(CRoundButton), NButton.NButtonSchema);
        }

        public CRoundButton() { }
        public CRoundButton(object content)
            : base(content)
        { }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {            
            base.OnPaintBackground(visitor);
        }

        public static CRoundButton CreateTripleEllipseButton(NSize symbolSize)
        {
            var symbol = CSymbol.Create(
                CSymbolShape.ThreeCircles, symbolSize, new NColorFill(NColor.White), null);

            return new CRoundButton(symbol);
        }

        public static CRoundButton CreateUsingFontSymbol(string fontSymbol, int symbolSize, NColor color)
        {
            // The label is centered and colored before FontSymbol is called on it with symbolSize;
            // what that call returns becomes the button content.
            var label = new NLabel(fontSymbol);
            label.TextFill = new NColorFill(color);
            label.HorizontalPlacement = ENHorizontalPlacement.Center;
            label.VerticalPlacement = ENVerticalPlacement.Center;

            return new CRoundButton(label.FontSymbol(symbolSize));
        }

        public static CRoundButton CreateCrossIcon(NSize symbolSize)
        {
            // Uses the library's built-in cross shape in white rather than a CSymbol shape.
            return new CRoundButton(NSymbol.Create(ENSymbolShape.Cross, symbolSize, NColor.White));
        }
    }
}
