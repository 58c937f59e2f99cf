/*
 * Scales pixel counts to 1/96-inch units by the screen's horizontal DPI, read once on first use.
 */
using System;
using System.Drawing;

namespace Renvenor
{
    /// <summary>
    /// Converts screen pixels to device-independent units (1/96 inch) at the screen's resolution.
    /// </summary>
    public static class DipExtensions
    {
        private static readonly Lazy<float> ScreenDpi = new Lazy<float>(() =>
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX;
            }
        });

        public static double Px2Dip(this double pixels)
        {
            // At 144 DPI, 150 pixels give 150 * 96 / 144 = 100.
            return pixels * 96d / ScreenDpi.Value;
        }

        public static double Px2Dip(this int pixels)
        {
            // Widening to double first keeps the division from dropping the fraction.
            return ((double)pixels).Px2Dip();
        }
    }
}
