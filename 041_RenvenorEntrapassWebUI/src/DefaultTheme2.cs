/*
 * Theme settings for a theme derived from NWindows8Theme: integer visual-state indices, heading
 * and body font sizes, a spacing scale and layout widths. It also holds private slots for three
 * fonts, a border and a linear gradient fill, which start null.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
        #region Constants

        /// <summary>
        /// The checked states repeat the plain states in the same order, offset by 4: MouseOver 1
        /// becomes CheckedMouseOver 5, Pressed 2 becomes 6, Disabled 3 becomes 7.
        /// </summary>
        protected const int Normal = 0;
        protected const int MouseOver = 1;
        protected const int Pressed = 2;
        protected const int Disabled = 3;
        protected const int Focused = 4;
        protected const int Checked = 4;
        protected const int CheckedMouseOver = 5;
        protected const int CheckedPressed = 6;
        protected const int CheckedDisabled = 7;

        /// <summary>
        /// Heading sizes shrink from 17 down to 12.5, and every heading size is larger than
        /// NormalFontSize and SmallFontSize.
        /// </summary>
        protected const double H1Size = 17.0;
        protected const double H2Size = 16.0;
        protected const double H3Size = 15.0;
        protected const double H4Size = 14.0;
        protected const double H5Size = 12.5;
        protected const double NormalFontSize = 12.0;
        protected const double SmallFontSize = 10.0;

        protected const double SreenWidth = 1280;
        protected const double SecondaryButtonSize = 28.0;
        /// <summary>
        /// These font, border and gradient fields start null until they are assigned, so any reader
        /// must expect null.
        /// </summary>
        private NFont gridViewTopIconFont;

        private NFont gridViewBottomIconFont;

        private NFont gridViewMainIconFont;
        private NBorder defaultBorder;

        private NLinearGradientFill menuGradient;
        #endregion

        #region Sizes

        /// <summary>
        /// The spacing constants form a descending scale from 60 down to 5.
        /// </summary>
        private const double SystemXLargeSpacing = 60;
        private const double SystemLargeSpacing = 30;
        private const double SystemMediumSpacing = 20;
        private const double SystemSmallSpacing = 15;
        private const double SystemXSmallSpacing = 11;
        private const double SystemXXSmallSpacing = 7.5;
        private const double SystemXXXSmallSpacing = 5;
        private const double SideBarWidth = 215;
        #endregion
    }
}
