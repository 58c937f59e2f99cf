/*
 * Gives any widget a chained call that switches it to the icon font at a size (14 by default) and
 * sets its text colour unless the colour is left at default.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{

	public static class FontSymbolExtensions
	{
		static public T FontSymbol<T>(this T widget, double size = 14D, NColor textColor = default(NColor))
			where T : NWidget
		{
			widget.Font = CreateFontSymbol(size);
			if (textColor != default(NColor))
			{
				widget.TextFill = new NColorFill(textColor);
			}
			return widget;
		}

		static public NFont CreateFontSymbol(double size)
		{
			return new NFont("icomoon", size);
		}
	}

}
