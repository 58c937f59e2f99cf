/*
 * Holds the palette as static properties. The constructor replaces the static Primary, so creating
 * any instance changes the primary colour for the whole application. The derived shades are
 * computed from the current Primary each time they are read.
 */
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// The palette of the Web UI. The theme sets the primary colour when it is built; the other
    /// colours are fixed.
    /// </summary>
    public class ThemeColors
    {
        public ThemeColors(NColor primary)
        {
            Primary = primary;
        }

        public static NColor DefaultBlue => NColor.FromRGB(57, 132, 191);
        public static NColor DefaultGreen => NColor.FromRGB(92, 184, 92);

        /// <summary>
        /// Stays DefaultBlue until a ThemeColors instance is constructed.
        /// </summary>
        public static NColor Primary { get; private set; } = DefaultBlue;
        public static NColor PrimaryLight => Primary.Lighten(0.6f);
        /// <summary>
        /// Darken multiplies each RGB channel by 1 - amount, keeps alpha, and truncates through the
        /// byte cast. For DefaultBlue (57, 132, 191) at 0.15 this gives (48, 112, 162).
        /// </summary>
        public static NColor PrimaryDark => Darken(Primary, 0.15f);
        public static NColor PrimaryDarker => Darken(Primary, 0.3f);
        /// <summary>
        /// An alpha of 77 out of 255 is about 30 percent; likewise 179 is about 70 percent and 51
        /// is 20 percent.
        /// </summary>
        public static NColor Primary30Percent => new NColor(Primary, 77);

        public static NColor White => NColor.White;
        public static NColor White70Percent => new NColor(NColor.White, 179);
        public static NColor White30Percent => new NColor(NColor.White, 77);
        public static NColor White20Percent => new NColor(NColor.White, 51);

        public static NColor LightestGrey => NColor.FromRGB(245, 245, 245);
        public static NColor LighterGrey => NColor.FromRGB(238, 238, 238);
        public static NColor LightGrey => NColor.FromRGB(221, 221, 221);
        public static NColor Grey => NColor.FromRGB(170, 170, 170);
        public static NColor DarkGrey => NColor.FromRGB(102, 102, 102);
        public static NColor DarklyGrey => NColor.FromRGB(85, 85, 85);
        public static NColor DarkerGrey => NColor.FromRGB(67, 67, 67);
        public static NColor DarkenedGrey => NColor.FromRGB(60, 60, 60);
        public static NColor DarkestGrey => NColor.FromRGB(49, 49, 49);

        public static NColor Hint => NColor.FromRGB(153, 153, 153);
        public static NColor Warning => NColor.FromRGB(240, 173, 78);
        public static NColor Error => NColor.FromRGB(217, 83, 79);
        public static NColor LazyLoader => NColor.FromRGB(238, 238, 238);

        private static NColor Darken(NColor color, float amount) =>
            new NColor(color.A, (byte)(color.R * (1 - amount)), (byte)(color.G * (1 - amount)), (byte)(color.B * (1 - amount)));
    }
}
