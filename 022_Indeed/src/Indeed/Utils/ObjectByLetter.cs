/*
 * Splits items into alphabetical groups. ObjectsByFirstLetter sorts the items by the selector's
 * string, then creates one ObjectByLetter for each character of "#abcdefghijklmnopqrstuvwxyz", in
 * that order, holding the items whose key starts with that letter. All 27 groups are added even
 * when empty, and HasItems tells which of them hold items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Indeed.Utils
{
    public class ObjectByLetter<T> : List<T> where T : class
    {
        private string _key;

        public ObjectByLetter()
        {

        }

        public ObjectByLetter(string letter)
        {                  
            Key = letter;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public bool HasItems
        {
            get { return this.Any(); }
        }
    }

    public class ObjectsByFirstLetter<T> : List<ObjectByLetter<T>> where T : class
    {
        const string Groups = "#abcdefghijklmnopqrstuvwxyz";

        public ObjectsByFirstLetter(IEnumerable<T> collection, Func<T,string> selector)
        {
            // A null collection leaves the list with no groups at all.
            if (collection != null)
            {
                // OrderBy is lazy, so the sort and the selector run again for each of the 27 Where
                // filters.
                var sorted = collection.OrderBy(c => selector(c));
                ObjectByLetter<T> group;

                foreach (char c in Groups)
                {
                    group = new ObjectByLetter<T>(c.ToString());
                    group.AddRange(sorted.Where(s => GetFirstLetter(selector(s)) == c));
                    Add(group);
                }
            }
        }

        private char GetFirstLetter(string property)
        {
            if (string.IsNullOrEmpty(property))
            {
                return '#';
            }

            // Example: "Zeta" maps to 'z', while "42nd", "éclair" and an empty or null key map to
            // '#'.
            char letter = char.ToLower(property[0]);
            if (letter < 'a' || letter > 'z')
            {
                letter = '#';
            }

            return letter;
        }
    }

    public static class ObjectsByFirstLetterExtensions
    {
        public static ObjectsByFirstLetter<T> ByFirstLetter<T>(this IEnumerable<T> collection, Func<T, string> selector)
            where T : class
        {
            return new ObjectsByFirstLetter<T>(collection,selector);
        }
    }
}
