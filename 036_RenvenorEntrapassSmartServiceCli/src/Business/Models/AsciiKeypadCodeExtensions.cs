/*
 * Converts between a single keypad character and an AsciiKeypadCode in both directions. Digit
 * members sit one above the digit they stand for, star and sharp have their own members, and None
 * marks anything not recognised, so ToKtesString undoes ToAsciiKeypadCode for every accepted
 * character.
 */
using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// AsciiKeypadCodeExtensions
    /// </summary>
    public static class AsciiKeypadCodeExtensions
    {
        /// <summary>
        /// ToAsciiKeypadCode
        /// </summary>
        /// <param name="asciiCode"></param>
        /// <returns></returns>
        public static AsciiKeypadCode ToAsciiKeypadCode(this string asciiCode)
        {
            switch (asciiCode)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    // Only the ten single-digit strings reach here, so the parse cannot fail; the
                    // result is shifted up by one, e.g. "7" parses to 7 and becomes
                    // (AsciiKeypadCode)8.
                    return (AsciiKeypadCode)(int.Parse(asciiCode, NumberStyles.Any, CultureInfo.InvariantCulture) + 1);
                case "*":
                    return AsciiKeypadCode.KeyStar;
                case "#":
                    return AsciiKeypadCode.KeySharp;
                default:
                    // A null string, an empty string or longer input such as "12" all land here.
                    return AsciiKeypadCode.None;
            }
        }

        /// <summary>
        /// ToKtesString
        /// </summary>
        /// <param name="asciiCode"></param>
        /// <returns></returns>
        public static string ToKtesString(this AsciiKeypadCode asciiCode)
        {
            switch (asciiCode)
            {
                case AsciiKeypadCode.None:
                    return null;
                case AsciiKeypadCode.KeyStar:
                    return "*";
                case AsciiKeypadCode.KeySharp:
                    return "#";
                default:
                    // Every remaining member is read as a digit by undoing the offset, e.g.
                    // (AsciiKeypadCode)8 gives "7".
                    return ((int)asciiCode - 1).ToStringInvariant();
            }
        }

        /// <summary>
        /// ToKtesString
        /// </summary>
        /// <param name="asciiCode"></param>
        /// <returns></returns>
        public static string ToKtesString(this AsciiKeypadCode? asciiCode)
        {
            return asciiCode == null ? null : asciiCode.Value.ToKtesString();
        }
    }
}
