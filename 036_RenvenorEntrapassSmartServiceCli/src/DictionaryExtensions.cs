/*
 * Adds lookups that return the stored value for a key, or a fallback when the key is missing: the
 * type's default, a given value, or one built by a function.
 */
using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client
{
    public static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.GetValueOrDefault(key, default(TValue));
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            // A key stored with a null value returns that null, not the fallback.
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }


        /// <summary>
        /// The provider runs only when the key is absent, so a costly default is built only on a
        /// miss.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> defaultValueProvider)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValueProvider();
        }
    }
}
