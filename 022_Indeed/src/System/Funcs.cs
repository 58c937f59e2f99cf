/*
 * Shares one cached delegate per type that returns default(T).
 */
using System;

namespace System
{
    public static class Funcs<T>
    {
        public static readonly Func< T > Default = () => default(T);
    }
}
