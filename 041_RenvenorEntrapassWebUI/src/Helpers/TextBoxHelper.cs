/*
 * Value-change handlers that reject text box input by cancelling the change and writing the old
 * value back.
 */
using Nevron.Nov.Dom;
using System.Text.RegularExpressions;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class TextBoxHelper
    {
        public static void AllowNumbersOnly(NValueChangeEventArgs args)
        {
            string value = args.NewValue?.ToString();
            // Empty input is allowed so the box can be cleared. Anything int.TryParse rejects is
            // reverted, e.g. "12a" or a value beyond the int range.
            if (!int.TryParse(value, out int result) && !string.IsNullOrEmpty(value))
            {
                args.Cancel = true;
                args.Property.MemberValueSetter(args.TargetNode, args.OldValue);
            }
        }

        public static void AllowPhoneNumbersOnly(NValueChangeEventArgs args)
        {
            string value = args.NewValue?.ToString();
            // Accepts whitespace-only input, a lone "+" while typing, or an optional "+" followed
            // by digits. So "+1514" passes, while "1-2" is reverted.
            if (!string.IsNullOrWhiteSpace(value) && (!Regex.Match(value, "^\\+$|(^\\+?[0-9]+)$").Success))
            {
                args.Cancel = true;
                args.Property.MemberValueSetter(args.TargetNode, args.OldValue);
            }
        }
    }
}
