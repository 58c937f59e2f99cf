/*
 * Unpacks an int color into an NColor: the lowest byte becomes red, the next byte green and the
 * third blue, whatever the machine's byte order.
 */
using Nevron.Nov.Graphics;
using System;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class ColorHelper
    {
        public static NColor GetNColorFromInt(int color)
        {
            byte[] colorBytes = BitConverter.GetBytes(color);

            if (!BitConverter.IsLittleEndian)
                Array.Reverse(colorBytes);

            // For example, 0x00FF8040 gives the bytes 40, 80, FF, so R=0x40, G=0x80 and B=0xFF.
            // The top byte is never read.
            return NColor.FromRGB(colorBytes[0], colorBytes[1], colorBytes[2]);
        }
    }
}
