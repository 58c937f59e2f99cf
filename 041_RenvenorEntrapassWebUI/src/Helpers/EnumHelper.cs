/*
 * Builds lookups between enum values and their localized names, using each value's name as the
 * resource key. If T is not an enum, the collection methods return an empty collection and
 * ToKeyValue returns null.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// Keys are the translated texts, so two members whose translations match make Add throw on
        /// the duplicate key.
        /// </summary>
        [Obsolete]
        public static Dictionary<string, T> ToDictionary<T>() where T : struct
        {
            Type enumType = typeof(T);
            Dictionary<string, T> values = new Dictionary<string, T>();
            if (enumType.IsEnum == true)
            {
                Array.ForEach<string>(Enum.GetNames(enumType), delegate (string name)
                {
                    // Each name is parsed back to its value, and that value's ToString is used as
                    // the resource key, so an aliased name looks up whichever name ToString
                    // returns.
                    values.Add(SR.ResourceManager.GetString(Enum.Parse(enumType, name, true).ToString()), (T)Enum.Parse(enumType, name, true));
                });
            }
            return values;

        }

        public static OrderedDictionary<T, string> ToOrderedDictionary<T>() where T : struct
        {
            Type enumType = typeof(T);
            OrderedDictionary<T, string> values = new OrderedDictionary<T, string>();
            if (enumType.IsEnum == true)
            {
                // Enum.GetNames lists every name, so aliased values are added twice, and Add on a
                // duplicate key throws. Names are parsed as written.
                Array.ForEach<string>(Enum.GetNames(enumType), delegate (string name)
                {
                    values.Add((T)Enum.Parse(enumType, name), SR.ResourceManager.GetString(name));

                });
            }
            return values;
        }
        /// <summary>
        /// Returns a value paired with its localized name, or null when T is not an enum.
        /// </summary>
        public static KeyValuePair<T, string>? ToKeyValue<T>(this T key) where T : struct
        {

            if (typeof(T).IsEnum == true)
            {
                // The resource key is key.ToString(), so an undefined value such as 5 is looked up
                // under "5".
                return new KeyValuePair<T, string>(key, SR.ResourceManager.GetString(key.ToString()));
            }
            return null;
        }
    }
}
