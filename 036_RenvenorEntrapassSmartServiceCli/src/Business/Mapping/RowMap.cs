/*
 * Copies a row's name-to-text fields into a new model by reflection. Each writable property is
 * looked up first by its own name, then by its alias, and the text is converted to the property's
 * type by TryConvert. A conversion that fails is skipped rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Reads the rows of a generic list into models whose properties are named like the row's
    /// fields (letter case aside); Id, Description and Component also come from PKDATA,
    /// DESCRIPTION and OBJECT. A field that is missing, empty or unreadable leaves its property unset.
    /// </summary>
    public static class RowMap
    {
        /// <summary>
        /// Keys are compared without case, so a property named ID or id also finds its alias.
        /// </summary>
        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Id"] = "PKDATA",
            ["Description"] = "DESCRIPTION",
            ["Component"] = "OBJECT"
        };

        public static List<T> ToModels<T>(ArrayOfSmartLinkDataRowDto dto) where T : new()
        {
            // One model is built per row, in row order.
            return dto.ToDictionary().Select(ToModel<T>).ToList();
        }

        public static T ToModel<T>(IDictionary<string, string> fields) where T : new()
        {
            // The copy makes lookups case-blind whatever comparer the input uses; two keys that
            // differ only by case throw ArgumentException here.
            var byName = new Dictionary<string, string>(fields, StringComparer.OrdinalIgnoreCase);
            var model = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                // A direct name wins over the alias: a row with both ID and PKDATA fills Id from
                // ID, and if that text is empty, Id stays unset rather than falling back to
                // PKDATA.
                if ((byName.TryGetValue(property.Name, out var text) || (Aliases.TryGetValue(property.Name, out var alias) && byName.TryGetValue(alias, out text)))
                    && !string.IsNullOrEmpty(text)
                    && TryConvert(text, property.PropertyType, out var value))
                {
                    property.SetValue(model, value);
                }
            }

            return model;
        }

        private static bool TryConvert(string text, Type type, out object value)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            value = null;
            try
            {
                if (type == typeof(string))
                {
                    value = text;
                }
                else if (type == typeof(ComponentType))
                {
                    value = ComponentTypeExtensions.From(text);
                }
                else if (type.IsEnum)
                {
                    // Enum.Parse ignores case and accepts numeric text as well as member names.
                    value = Enum.Parse(type, text, true);
                }
                else if (type == typeof(bool))
                {
                    // Only "1" or "true" in any case give true; any other text, such as "yes" or
                    // "0", gives false rather than failing.
                    value = text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    // Invariant culture makes "1.5" parse as one and a half on every machine; text
                    // like "abc" for an int throws FormatException, and the property is skipped.
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }

                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }
    }
}
