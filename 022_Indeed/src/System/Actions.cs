/*
 * Shared no-op delegates for places that require an action but should do nothing.
 */
namespace System
{
    public static class Actions
    {
        public static readonly Action Empty = () => { };
    }

    public static class Actions<T>
    {
        public static readonly Action<T> Empty = _ => { };
    }
}
