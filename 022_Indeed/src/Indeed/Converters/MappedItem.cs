/*
 * Pairs a string key with a value of any type; both are settable.
 */
namespace Indeed.Converters
{
    public class MappedItem
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
