using System;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    /// <summary>
    /// Defines the alarm to be acknoledge display type extensions.
    /// </summary>
    public static class ToBeAcknowledgeDisplayTypeExtensions
    {
        /// <summary>
        /// Returns an ToBeAcknowledgeDisplayType based on a string.
        /// </summary>
        /// <param name="valueToParse">The value to parse.</param>
        /// <returns>A Display to be acknowledged type.</returns>
        public static ToBeAcknowledgeDisplayType From(string valueToParse)
        {
            // Null or empty text counts as "0", so a missing value maps to the zero member instead
            // of failing.
            valueToParse = string.IsNullOrEmpty(valueToParse) ? "0" : valueToParse;

            // Invariant culture with NumberStyles.Any accepts signs, whitespace and thousands
            // separators the same way on every machine.
            if (int.TryParse(valueToParse, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var val))
            {
                // The cast does not check the number against defined members, so any integer comes
                // back as a value.
                return (ToBeAcknowledgeDisplayType)val;
            }

            // Only text that is not a number reaches this throw.
            throw new NotSupportedException($"ToBeAcknowledgeDisplayType '{valueToParse}' is not supported");
        }
    }
}
